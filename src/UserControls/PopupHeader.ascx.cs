namespace ASP
{
    // Code-behind of PopupHeader.ascx, under the name that ASP.NET gives that control's class.
    public class usercontrols_popupheader_ascx : System.Web.UI.UserControl
    {
    }
}
