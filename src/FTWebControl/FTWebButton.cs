/*
 * An empty subclass of the ASP.NET Button, with no behaviour of its own.
 */
namespace FTWebControl
{
    public class FTWebButton : System.Web.UI.WebControls.Button
    {
    }
}
