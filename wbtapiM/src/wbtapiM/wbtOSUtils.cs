/*
 * Reads icons and strings out of Windows and stack resource DLLs. ExtractIconToBitmap extracts one
 * icon from a file and saves it as an image. The string and icon loaders first map the DLL through
 * LoadModule and then fetch the resource by its numeric id; the public one-line wrappers only fix
 * which DLL is read.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Runtime.InteropServices;

namespace wbtapiM
{
  /// <summary>
  /// Windows glue: icons and strings from system and stack DLLs. Where a DLL or API is absent the
  /// calls answer false, an empty string or a null handle instead of throwing.
  /// </summary>
  public class wbtOSUtils
  {
    /// <summary>
    /// Maps the DLL for its resources only, so none of its code runs when it is loaded.
    /// </summary>
    private const uint LOAD_LIBRARY_AS_DATAFILE = 2;
    private const uint IMAGE_ICON = 1;

    [DllImport("shell32.dll", CharSet = CharSet.Unicode)]
    private static extern uint ExtractIconEx(string lpszFile, int nIconIndex, IntPtr[] phiconLarge, IntPtr[] phiconSmall, uint nIcons);
    [DllImport("user32.dll")]
    private static extern bool DestroyIcon(IntPtr hIcon);
    [DllImport("kernel32.dll", CharSet = CharSet.Unicode, SetLastError = true)]
    private static extern IntPtr LoadLibraryEx(string lpFileName, IntPtr hFile, uint dwFlags);
    [DllImport("user32.dll", CharSet = CharSet.Unicode)]
    private static extern int LoadString(IntPtr hInstance, uint uID, System.Text.StringBuilder lpBuffer, int nBufferMax);
    [DllImport("user32.dll")]
    private static extern IntPtr LoadImage(IntPtr hinst, IntPtr lpszName, uint uType, int cxDesired, int cyDesired, uint fuLoad);

    /// <summary>
    /// Writes the icon with resource id iconIndex of sourceFile as a bitmap (format by bitmapPath's
    /// extension). ExtractIconEx takes a resource id as a negative number.
    /// </summary>
    public bool ExtractIconToBitmap(int iconIndex, string sourceFile, string bitmapPath)
    {
      try
      {
        IntPtr[] large = new IntPtr[1];
        // A zero count or a null handle both mean the icon was not found, for example with
        // iconIndex 5 and no icon resource 5 in the file.
        if (ExtractIconEx(Environment.ExpandEnvironmentVariables(sourceFile), -iconIndex, large, null, 1) == 0 || large[0] == IntPtr.Zero)
          return false;
        try
        {
          // Creates the target's parent folder first, because Bitmap.Save fails when that folder
          // does not exist.
          Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(bitmapPath)));
          using (Icon icon = Icon.FromHandle(large[0]))
          using (Bitmap bitmap = icon.ToBitmap())
          {
            // Only a .jpg ending selects JPEG; every other extension, .png included, is written as
            // BMP data.
            bool jpeg = bitmapPath.EndsWith(".jpg", StringComparison.OrdinalIgnoreCase);
            bitmap.Save(bitmapPath, jpeg ? ImageFormat.Jpeg : ImageFormat.Bmp);
          }
          return true;
        }
        finally
        {
          // Icon.FromHandle does not take ownership of the handle, so the handle is freed here
          // even when the save throws.
          DestroyIcon(large[0]);
        }
      }
      catch (Exception)
      {
        return false;
      }
    }

    private static IntPtr LoadModule(string file)
    {
      try
      {
        return LoadLibraryEx(file, IntPtr.Zero, LOAD_LIBRARY_AS_DATAFILE);
      }
      catch (Exception)
      {
        return IntPtr.Zero;
      }
    }

    private static string LoadStringFrom(string file, uint id)
    {
      IntPtr module = LoadModule(file);
      if (module == IntPtr.Zero)
        return "";
      try
      {
        System.Text.StringBuilder text = new System.Text.StringBuilder(1024);
        // LoadString returns the number of characters copied, so 0 means the id is absent; a
        // longer string is cut to 1023 characters.
        return LoadString(module, id, text, text.Capacity) > 0 ? text.ToString() : "";
      }
      catch (Exception)
      {
        return "";
      }
    }

    private static IntPtr LoadIconFrom(string file, uint index)
    {
      IntPtr module = LoadModule(file);
      if (module == IntPtr.Zero)
        return IntPtr.Zero;
      try
      {
        // The index is passed as an integer resource id; with sizes 0 and no flags, LoadImage uses
        // the icon's own size.
        return LoadImage(module, (IntPtr)index, IMAGE_ICON, 0, 0, 0);
      }
      catch (Exception)
      {
        return IntPtr.Zero;
      }
    }

    /// <summary>
    /// A string of the stack's resource DLL btrez.dll.
    /// </summary>
    public string GetStringFromBtrez(uint id) { return LoadStringFrom("btrez.dll", id); }
    public string GetStringFromNetCenter(uint id) { return LoadStringFrom("netcenter.dll", id); }
    public IntPtr LoadIconFromFuncDiscFolder(uint index) { return LoadIconFrom("FunctionDiscoveryFolder.dll", index); }
    public IntPtr LoadIconFrombthProps(uint index) { return LoadIconFrom("bthprops.cpl", index); }
  }
}
