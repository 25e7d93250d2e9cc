/*
 * Stores three strings: the connection name, the member tag and the cell formula, which goes in
 * the base class's formula field. Properties expose the first two.
 */
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Microsoft.AnalysisServices.AdomdClient;

namespace CubeFormulas
{
  /// <summary>
  /// Used to evaluate the CUBEMEMBER function on the client. Holds information about
  /// query to use to evaluate that function. Or, calls Execute , which populates values
  /// relating to the member.
  /// </summary>
  public class CubeMemberTag : CubeFormulaTag
  {
    private string m_memberTag;
    private string m_connectionName;

    /// <summary>
    /// The formula goes to the inherited field instead of a field of this class.
    /// </summary>
    public CubeMemberTag(string connectionName, string membersTag, string formula)
    {
      m_memberTag = membersTag;  
      m_connectionName = connectionName;
      m_formula = formula;
    }

    /// <summary>
    /// Copies all three strings; because strings are immutable, the copy shares nothing that can
    /// change.
    /// </summary>
    public CubeMemberTag(CubeMemberTag other)
    {
      m_memberTag = other.m_memberTag;
      m_connectionName = other.m_connectionName;
      m_formula = other.m_formula;
    }

    public string ConnectionName
    {
      set { m_connectionName = value; }
      get { return m_connectionName; }
    }

    public string MembersTag
    {
      set { m_memberTag = value; }
      get { return m_memberTag; }
    }
  }
}
