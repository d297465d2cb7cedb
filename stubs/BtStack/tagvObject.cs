// Stand-in for the object type of the stack's vCard/vCalendar parser: one parsed object (a VCARD,
// VEVENT or VTODO block) kept in unmanaged memory, as a table of its properties.
using System;

/// <summary>
/// One parsed object: its type (the name after BEGIN:) and its properties.
/// </summary>
public unsafe struct tagvObject
{
    public char* pszType;
    public int nProps;
    public tagvProperty* pProps;
}

/// <summary>
/// One property line: NAME;PARAMETERS:VALUE, with folded lines already joined.
/// </summary>
public unsafe struct tagvProperty
{
    public char* pszName;
    public char* pszParams;
    public char* pszValue;
}
