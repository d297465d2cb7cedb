// Stand-in for the stack's vCard/vCalendar object parser: splits a file into its objects (the
// innermost BEGIN:/END: blocks, so each VEVENT or VTODO of a VCALENDAR is one object), joins folded
// lines, and hands each object to a callback as a tagvObject in unmanaged memory that is freed
// when the callback returns.
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.InteropServices;

public static unsafe class VObjectParser
{
    public delegate void ObjectCallback(tagvObject* pObject);

    /// <summary>
    /// Parses the file and calls back once per object, in file order; returns the object count.
    /// </summary>
    public static int Parse(string file, ObjectCallback callback)
    {
        int count = 0;
        Stack<List<string[]>> open = new Stack<List<string[]>>();
        Stack<string> types = new Stack<string>();
        Stack<bool> nested = new Stack<bool>();
        foreach (string line in Unfold(File.ReadAllLines(file)))
        {
            int colon = line.IndexOf(':');
            if (colon < 0)
                continue;
            string head = line.Substring(0, colon);
            string value = line.Substring(colon + 1);
            if (head.Equals("BEGIN", StringComparison.OrdinalIgnoreCase))
            {
                if (nested.Count > 0)
                {
                    nested.Pop();
                    nested.Push(true);
                }
                open.Push(new List<string[]>());
                types.Push(value.Trim().ToUpperInvariant());
                nested.Push(false);
            }
            else if (head.Equals("END", StringComparison.OrdinalIgnoreCase) && open.Count > 0)
            {
                List<string[]> props = open.Pop();
                string type = types.Pop();
                if (!nested.Pop())
                {
                    Emit(type, props, callback);
                    count++;
                }
            }
            else if (open.Count > 0)
            {
                int semi = head.IndexOf(';');
                open.Peek().Add(new[] { semi < 0 ? head : head.Substring(0, semi), semi < 0 ? "" : head.Substring(semi + 1), value });
            }
        }
        return count;
    }

    /// <summary>
    /// A line that starts with a space or a tab continues the line before it.
    /// </summary>
    private static IEnumerable<string> Unfold(string[] lines)
    {
        string current = null;
        foreach (string line in lines)
        {
            if (current != null && line.Length > 0 && (line[0] == ' ' || line[0] == '\t'))
            {
                current += line.Substring(1);
                continue;
            }
            if (current != null)
                yield return current;
            current = line;
        }
        if (current != null)
            yield return current;
    }

    private static void Emit(string type, List<string[]> props, ObjectCallback callback)
    {
        tagvObject* obj = (tagvObject*)Marshal.AllocHGlobal(sizeof(tagvObject));
        obj->pszType = (char*)Marshal.StringToHGlobalUni(type);
        obj->nProps = props.Count;
        obj->pProps = (tagvProperty*)Marshal.AllocHGlobal(sizeof(tagvProperty) * Math.Max(1, props.Count));
        for (int i = 0; i < props.Count; i++)
        {
            obj->pProps[i].pszName = (char*)Marshal.StringToHGlobalUni(props[i][0]);
            obj->pProps[i].pszParams = (char*)Marshal.StringToHGlobalUni(props[i][1]);
            obj->pProps[i].pszValue = (char*)Marshal.StringToHGlobalUni(props[i][2]);
        }
        try
        {
            callback(obj);
        }
        finally
        {
            for (int i = 0; i < props.Count; i++)
            {
                Marshal.FreeHGlobal((IntPtr)obj->pProps[i].pszName);
                Marshal.FreeHGlobal((IntPtr)obj->pProps[i].pszParams);
                Marshal.FreeHGlobal((IntPtr)obj->pProps[i].pszValue);
            }
            Marshal.FreeHGlobal((IntPtr)obj->pProps);
            Marshal.FreeHGlobal((IntPtr)obj->pszType);
            Marshal.FreeHGlobal((IntPtr)obj);
        }
    }

    public static string GetType(tagvObject* obj)
    {
        return new string(obj->pszType);
    }

    /// <summary>
    /// The value of the first property of that name whose parameters (NAME;WORK;FAX or
    /// NAME;TYPE=WORK,FAX) include every one of required and none of excluded; null when none does.
    /// </summary>
    public static string Find(tagvObject* obj, string name, string[] required, string[] excluded)
    {
        for (int i = 0; i < obj->nProps; i++)
        {
            if (!new string(obj->pProps[i].pszName).Equals(name, StringComparison.OrdinalIgnoreCase))
                continue;
            List<string> parameters = new List<string>();
            foreach (string p in new string(obj->pProps[i].pszParams).ToUpperInvariant().Split(';', ','))
                parameters.Add(p.StartsWith("TYPE=") ? p.Substring(5) : p);
            if (Array.TrueForAll(required, r => parameters.Contains(r)) && !Array.Exists(excluded, e => parameters.Contains(e)))
                return new string(obj->pProps[i].pszValue);
        }
        return null;
    }
}
