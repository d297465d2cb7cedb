/*
 * Reads contact fields from a parsed vObject by passing a property name and kind lists to
 * VObjectParser.Find, turning a null result into "". Structured values such as N and ORG are split
 * on ';' and one component is picked by position, while addresses join their non-empty components.
 */
using System;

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

    private unsafe string Property(string name, params string[] required)
    {
      return VObjectParser.Find(m_pObject, name, required, new string[0]) ?? "";
    }

    /// <summary>
    /// Component index of the structured value (parts split on ';'); "" when it is missing.
    /// </summary>
    private string Part(string value, int index)
    {
      string[] parts = value.Split(';');
      // An index past the end yields "" rather than throwing, so "Doe;Jane" gives "" for index 4.
      return index < parts.Length ? parts[index] : "";
    }

    /// <summary>
    /// Passes "FAX" in the third list, which Property always leaves empty, while GetBusinessFax
    /// asks for both WORK and FAX.
    /// </summary>
    private unsafe string Phone(string kind)
    {
      return VObjectParser.Find(m_pObject, "TEL", new[] { kind }, new[] { "FAX" }) ?? "";
    }

    private string Address(string kind)
    {
      // Empty components are dropped, so "1;;Main St;;Town" becomes "1, Main St, Town".
      return string.Join(", ", Array.FindAll(Property("ADR", kind).Split(';'), p => p.Length > 0));
    }

    public string GetLastName() { return Part(Property("N"), 0); }
    public string GetFirstName() { return Part(Property("N"), 1); }
    public string GetTitle() { return Part(Property("N"), 3); }
    public string GetSuffix() { return Part(Property("N"), 4); }
    public string GetJobTitle() { return Property("TITLE"); }
    public string GetCompany() { return Part(Property("ORG"), 0); }
    public string GetBusinessPhone() { return Phone("WORK"); }
    public string GetHomePhone() { return Phone("HOME"); }
    public string GetMobilePhone() { return Phone("CELL"); }
    public string GetBusinessFax() { return Property("TEL", "WORK", "FAX"); }
    public string GetBusinessAddress() { return Address("WORK"); }
    public string GetHomeAddress() { return Address("HOME"); }
    public string GetEmail() { return Property("EMAIL"); }
    public string GetNote() { return Property("NOTE"); }
  }
}
