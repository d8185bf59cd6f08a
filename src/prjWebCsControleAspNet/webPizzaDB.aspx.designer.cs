namespace prjWebCsControleAspNet
{
    public partial class webPizzaDB
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
    }
}
