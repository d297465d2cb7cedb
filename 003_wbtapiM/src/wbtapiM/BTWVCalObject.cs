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
  }
}
