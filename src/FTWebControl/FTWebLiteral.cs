/*
 * An empty subclass of the ASP.NET Literal, with no behaviour of its own.
 */
namespace FTWebControl
{
    public class FTWebLiteral : System.Web.UI.WebControls.Literal
    {
    }
}
