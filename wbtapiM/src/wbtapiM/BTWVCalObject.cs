namespace wbtapiM
{
  /// <summary>
  /// Holds one parsed calendar entry together with its parse status.
  /// </summary>
  public class BTWVCalObject
  {
    public unsafe tagvObject* m_pObject;
    public uint m_dwParseStatus;

    public unsafe BTWVCalObject(tagvObject* pObject, uint status)
    {
      this.m_pObject = pObject;
      this.m_dwParseStatus = status;
    }

    private unsafe string Property(string name)
    {
      return VObjectParser.Find(m_pObject, name, new string[0], new string[0]) ?? "";
    }

    public string GetEventSummary() { return Property("SUMMARY"); }
    public string GetEventDescription() { return Property("DESCRIPTION"); }
    public string GetStartDate() { return Property("DTSTART"); }

    /// <summary>
    /// An appointment's end, or a to-do's due date.
    /// </summary>
    public string GetEndDate()
    {
      string end = Property("DTEND");
      return end.Length > 0 ? end : Property("DUE");
    }

    /// <summary>
    /// 1 for an appointment (VEVENT), 2 for a to-do (VTODO).
    /// </summary>
    public unsafe uint GetCalObjectType()
    {
      return VObjectParser.GetType(m_pObject) == "VTODO" ? 2u : 1u;
    }
  }
}
