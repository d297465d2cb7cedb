using System;
using System.Windows.Data;
using SysDrawing = System.Drawing;
using System.Windows.Media.Imaging;
using System.Reflection;
using System.IO;
using System.Windows.Media;

namespace BTWUIExt
{
    class IcoToImageConverter : IValueConverter
    {
        /// <summary>
        /// Every call writes a new image file beside the assembly, loads it back by site-of-origin
        /// URI and removes it again, so the Resources folder must exist and be writable.
        /// </summary>
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            SysDrawing.IconConverter ico2image = new SysDrawing.IconConverter();
            SysDrawing.Icon icon = value as SysDrawing.Icon;

// :( Using Embeded Resources does not work for this.  Requires a relative link and not absolute link so build path reference.
            String assemblyLocation = System.Reflection.Assembly.GetExecutingAssembly().Location;
            String assemblyPath = Path.GetDirectoryName(assemblyLocation);
            SysDrawing.Image image = (SysDrawing.Image)ico2image.ConvertTo(icon, typeof(SysDrawing.Image));
            // The file name is a new GUID, so two calls never get the same name and overwrite
            // each other.
            String strFileName = Guid.NewGuid().ToString("N") + ".jpg";
            image.Save(assemblyPath + "\\Resources\\" + strFileName);
            image.Dispose();
            BitmapImage myBitmapImage = new BitmapImage();
            // BitmapImage.UriSource must be in a BeginInit/EndInit block.
            myBitmapImage.BeginInit();
            // siteoforigin resolves against the application's launch folder, which here is assumed
            // to be the same folder the image was saved to. OnLoad reads the whole file in EndInit,
            // so the file can be deleted right after.
            myBitmapImage.CacheOption = BitmapCacheOption.OnLoad;
            myBitmapImage.UriSource = new Uri("pack://siteoforigin:,,,/Resources/" + strFileName);
            myBitmapImage.EndInit();
            File.Delete(assemblyPath + "\\Resources\\" + strFileName);

            return myBitmapImage;
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new System.Exception("Not implemented yet (and won't be) :)");
        }
    }
}
