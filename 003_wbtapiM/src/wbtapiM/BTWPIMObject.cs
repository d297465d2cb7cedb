namespace wbtapiM
{
  /// <summary>
  /// Holds one parsed contact together with its parse status.
  /// </summary>
  public class BTWPIMObject
  {
    public unsafe tagvObject* m_pObject;
    public uint m_dwParseStatus;

    public unsafe BTWPIMObject(tagvObject* pObject, uint status)
    {
      this.m_pObject = pObject;
      this.m_dwParseStatus = status;
    }
  }
}
