/*
 * Builds a pizza order form: the first request fills the pizza, size, topping and crust lists and
 * hides the price, order and address controls. Each change to delivery, pizza, size, toppings or
 * crust reprices through CalculerPrix once a real pizza is picked, and hides any earlier
 * confirmation. The order button turns the same selections and the customer's details into an HTML
 * confirmation.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace prjWebCsControleAspNet
{
    public partial class webPizza : System.Web.UI.Page
    {
        /// <summary>
        /// The guarded block runs only on the first request, so the Add calls in the Remplir
        /// methods are not repeated on postbacks.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            //Au premier chargement
            if(!IsPostBack)
            {
                //Cacher le prix & commande
                panPrix.Visible = false;
                panCommande.Visible = false;
                lblAdresse.Visible = false;
                txtAdresse.Visible = false;

                //Appel des méthodes pour remplir les dispositifs de liste
                RemplirListePizzas();
                RemplirListeTailles();
                RemplirListeGarnitures();
                RemplirCroutes();
               
            }
        }

        private void RemplirCroutes()
        {
            // Each Value is the crust's extra cost in dollars; the first item is preselected so
            // CalculerPrix normally finds a crust.
            rdBtnLstCroute.Items.Add(new ListItem("Normale(0$)", "0"));
            rdBtnLstCroute.Items.Add(new ListItem("Mince(1$)", "1"));
            rdBtnLstCroute.Items.Add(new ListItem("Epaisse(2$)", "2"));
            rdBtnLstCroute.Items[0].Selected = true;
        }

        private void RemplirListeGarnitures()
        {
            // Values are topping prices parsed by Convert.ToDecimal with the current culture, so
            // the comma in 2,5 and 1,75 must be that culture's decimal separator.
            chkLstGarnitures.Items.Add(new ListItem("Champignons(1$)", "1"));
            chkLstGarnitures.Items.Add(new ListItem("Bacon Jambon(2$)", "2"));
            chkLstGarnitures.Items.Add(new ListItem("Extra Fromage(2,5$)", "2,5"));
            chkLstGarnitures.Items.Add(new ListItem("Peperoni(1,75$)", "1,75"));
        }

        private void RemplirListeTailles()
        {
            lstTailles.Items.Clear();//Vider la liste des tailles
            //remplir avec la bonne taille
            lstTailles.Items.Add(new ListItem("Petite", "1"));
            lstTailles.Items.Add(new ListItem("Moyenne", "1,5"));
            lstTailles.Items.Add(new ListItem("Grande", "2"));

            //Force  une petite taille
           lstTailles.SelectedIndex = 0;
        }

        private void RemplirListePizzas()
        {
            //Créer un item
            ListItem itemDefaut = new ListItem();
            itemDefaut.Selected = true;//Force la selection
            itemDefaut.Text = "Choisir une pizza";
            itemDefaut.Value = "";

            cboPizzas.Items.Add(itemDefaut);

            //Créer et remplir les items
            itemDefaut = new ListItem();
            itemDefaut.Text = "Italienne";
            itemDefaut.Value = "10";

            cboPizzas.Items.Add(itemDefaut);

            itemDefaut = new ListItem("Mexicaine", "11");
            cboPizzas.Items.Add(itemDefaut);
            cboPizzas.Items.Add(new ListItem("Vegetarienne", "14"));//Rapide
            cboPizzas.Items.Add(new ListItem("Halal", "3"));//Rapide
           
        }

        //Gestionnaires d'événements
        protected void chkLivraison_CheckedChanged(object sender, EventArgs e)
        {
            //Changer la visibilité des controles de l'adresse
            if (chkLivraison.Checked)
            {
                // The address is asked for only with delivery; toggling also adds or removes the
                // 5$ fee, hence the repricing below.
                lblAdresse.Visible = true;
                txtAdresse.Visible = true;
                txtAdresse.Focus();
            }
            else
            {
              
                lblAdresse.Visible = false;
                txtAdresse.Visible = false;
            }

            //methode CalculerPrix si le dispositif a été sélectionné
            if (cboPizzas.SelectedIndex != 0)
            {
                panPrix.Visible = true;
                CalculerPrix();
                // Hides an earlier confirmation, which no longer matches the changed selections.
                panCommande.Visible = false;
            }
            else
            {
                panPrix.Visible = false;
            }

        }

        protected void cboPizzas_SelectedIndexChanged(object sender, EventArgs e)
        {
           
        }

        protected void cboPizzas_SelectedIndexChanged1(object sender, EventArgs e)
        {
            //methode CalculerPrix si le dispositif a été sélectionné
            if(cboPizzas.SelectedIndex != 0)
            {
                panPrix.Visible = true;
                CalculerPrix();
                panCommande.Visible = false;
            }
            else
            {
                panPrix.Visible = false;
            }
        }

        /// <summary>
        /// Price is base times size multiplier, plus 5$ delivery if checked, every checked topping
        /// and the crust, then 15% tax. Example: Mexicaine 11 at Moyenne 1,5 gives 16.5; with
        /// Champignons and Extra Fromage (3.5), Mince crust (1) and delivery (5) the subtotal is
        /// 26, tax 3.90 and total 29.90.
        /// </summary>
        private void CalculerPrix()
        {
            decimal decPrixBase, decSousTotal, decPrixTaille, decPrixLivraison, decTotalGarnitures, decPrixCroute, decTaxeTPS, decTotalAPayer;
            decTotalGarnitures = 0;
            decPrixCroute = 0;

            decPrixBase = Convert.ToDecimal(cboPizzas.SelectedItem.Value);
            decPrixTaille = Convert.ToDecimal(lstTailles.SelectedItem.Value);
            decPrixLivraison = chkLivraison.Checked ? 5 : 0;

            // The base price is overwritten with the size-adjusted price, so the Prix de base line
            // shows this product.
            decPrixBase = decPrixBase * decPrixTaille;

            foreach (ListItem garniture in chkLstGarnitures.Items)
            {
                if (garniture.Selected)
                {
                    decTotalGarnitures += Convert.ToDecimal(garniture.Value);
                }
            }

            // With no crust selected the crust cost stays at 0.
            if (rdBtnLstCroute.SelectedItem != null)
            {
                decPrixCroute = Convert.ToDecimal(rdBtnLstCroute.SelectedItem.Value);
            }
            //Calcul des prix 
            decSousTotal = decPrixBase + decPrixLivraison + decTotalGarnitures + decPrixCroute;
            decTaxeTPS = decSousTotal * 0.15m;
            decTotalAPayer = decSousTotal + decTaxeTPS;

            //envoi des totaux à l'étiquette lblPrix
            lblPrix.Text = "Prix de base: " + decPrixBase.ToString() + "$<br/>";
            lblPrix.Text += "Livraison: " + decPrixLivraison.ToString() + "$<br/>";
            lblPrix.Text += "Garnitures: " + decTotalGarnitures.ToString() + "$<br/>";
            lblPrix.Text += "Croûte: " + decPrixCroute.ToString() + "$<br/>";
            lblPrix.Text += "<hr/>";
            // Only subtotal, tax and total are forced to two decimals.
            lblPrix.Text += "Sous-total: " + decSousTotal.ToString("0.00") + "$<br/>";
            lblPrix.Text += "Taxe (15%): " + decTaxeTPS.ToString("0.00") + "$<br/>";
            lblPrix.Text += "<hr/>";
            lblPrix.Text += "Total: " + decTotalAPayer.ToString("0.00") + "$";


        }

        protected void lstTailles_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (cboPizzas.SelectedIndex != 0)
            {
                panPrix.Visible = true;
                CalculerPrix();
                panCommande.Visible = false;
            }
            else
            {
                panPrix.Visible = false;
            }

        }

        /// <summary>
        /// For a CheckBoxList this event fires when any box is checked or unchecked.
        /// </summary>
        protected void chkLstGarnitures_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (cboPizzas.SelectedIndex != 0)
            {
                panPrix.Visible = true;
                CalculerPrix();
                panCommande.Visible = false;
            }
            else
            {
                panPrix.Visible = false;
            }
        }

        protected void rdBtnLstCroute_SelectedIndexChanged(object sender, EventArgs e)
        {
            if(cboPizzas.SelectedIndex != 0)
            {
                panPrix.Visible = true;
                CalculerPrix();
                panCommande.Visible = false;
            }
            else
            {
                panPrix.Visible = false;
            }
        }

        /// <summary>
        /// Customer-typed text goes through HtmlEncode because lblCommande renders its Text as
        /// markup, which the br and list tags rely on; list item texts come from the page itself.
        /// </summary>
        protected void btnCommander_Click(object sender, EventArgs e)
        {
            panCommande.Visible = true;
            string message = "M. ou Mme. " + HttpUtility.HtmlEncode(txtNom.Text);
            message += " au tel (" + HttpUtility.HtmlEncode(txtTelephone.Text) + ") <br />";
            message += "Votre commande d'une ";
            message += lstTailles.SelectedItem.Text + " pizza " +
                cboPizzas.SelectedItem.Text + " sur une croute " +
                rdBtnLstCroute.SelectedItem.Text + "<br />";
            if (chkLivraison.Checked)
            {
                message += "A livree au " + HttpUtility.HtmlEncode(txtAdresse.Text) + "<br />";
            }
            else
            {
                message += "A ramasser au comptoir <br />";
            }
            // SelectedIndex is -1 when no topping is checked.
            if (chkLstGarnitures.SelectedIndex == -1)
            {
                message += "Sans garnitures  <br />";
            }
            else
            {
                message += "Avec les garnitures  <br /> <ul>";
                //permet de savoir si l'item de la liste est selectionne
                foreach (ListItem garniture in chkLstGarnitures.Items)
                {
                    if (garniture.Selected)
                    {
                        message += "<li>" + garniture.Text + "</li>";
                    }
                }
                message += "</ul>";
            }
            message += "  a ete confirmee.<br />Merci de faire affaire avec LPH.";
            lblCommande.Text = message;
        }
    }
}
