namespace prjWebCsControleAspNet
{
    public partial class webPizza
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;

        protected global::System.Web.UI.WebControls.Panel panPizza;

        protected global::System.Web.UI.WebControls.TextBox txtTelephone;

        protected global::System.Web.UI.WebControls.TextBox txtNom;

        protected global::System.Web.UI.WebControls.CheckBox chkLivraison;

        protected global::System.Web.UI.WebControls.Label lblAdresse;

        protected global::System.Web.UI.WebControls.TextBox txtAdresse;

        protected global::System.Web.UI.WebControls.DropDownList cboPizzas;

        protected global::System.Web.UI.WebControls.ListBox lstTailles;

        protected global::System.Web.UI.WebControls.CheckBoxList chkLstGarnitures;

        protected global::System.Web.UI.WebControls.RadioButtonList rdBtnLstCroute;

        protected global::System.Web.UI.WebControls.Panel panPrix;

        protected global::System.Web.UI.WebControls.Label lblPrix;

        protected global::System.Web.UI.WebControls.Button btnCommander;

        protected global::System.Web.UI.WebControls.Panel panCommande;

        protected global::System.Web.UI.WebControls.Label lblCommande;
    }
}
