/*
 * Drives webPizza.aspx through Navigateur and checks the rendered HTML after each postback. xUnit
 * creates a new instance for each test, so every test starts from a fresh first load done in the
 * constructor and shares only the running host. The expected texts use a comma as the decimal
 * mark.
 */
using Xunit;

namespace prjWebCsControleAspNet.Tests
{
    [Collection("Hote")]
    public class WebPizzaTests
    {
        private readonly Navigateur navigateur;

        public WebPizzaTests(Hote hote)
        {
            navigateur = new Navigateur(hote);
            navigateur.Ouvrir("webPizza.aspx");
        }

        [Fact]
        public void PremierChargementRemplitLesListesSansPrixNiCommande()
        {
            string html = navigateur.Html;
            Assert.Contains("<option selected=\"selected\" value=\"\">Choisir une pizza</option>", html);
            Assert.Contains("<option value=\"10\">Italienne</option>", html);
            Assert.Contains("<option value=\"11\">Mexicaine</option>", html);
            Assert.Contains("<option value=\"14\">Vegetarienne</option>", html);
            Assert.Contains("<option value=\"3\">Halal</option>", html);
            Assert.Contains("<option selected=\"selected\" value=\"1\">Petite</option>", html);
            // Splitting on the checkbox prefix gives one more piece than there are occurrences, so
            // this counts four topping checkboxes.
            Assert.Equal(4, navigateur.Html.Split("type=\"checkbox\" name=\"chkLstGarnitures$").Length - 1);
            // The checked radio button of the crust list is the value Lire stored.
            Assert.Equal("0", navigateur.Champs["rdBtnLstCroute"]);
            Assert.DoesNotContain("lblPrix", html);
            Assert.DoesNotContain("btnCommander", html);
            Assert.DoesNotContain("txtAdresse", html);
            Assert.DoesNotContain("lblCommande", html);
        }

        [Fact]
        public void PrixRecalculeAChaqueChoixEtCacheSansPizza()
        {
            navigateur.Changer("cboPizzas", "10");
            Assert.Contains("Prix de base: 10$", navigateur.Html);
            Assert.Contains("btnCommander", navigateur.Html);

            navigateur.Changer("lstTailles", "1,5");
            navigateur.Changer("chkLstGarnitures$2", "2,5");
            navigateur.Changer("rdBtnLstCroute", "1");
            // Expected figures: a base of 10 times 1,5 gives 15,0; adding 0, 2,5 and 1 gives a
            // subtotal of 18,50; 15% of that is 2,775, shown as 2,78; the total is 21,28.
            Assert.Contains("Prix de base: 15,0$<br/>Livraison: 0$<br/>Garnitures: 2,5$<br/>Croûte: 1$<br/>", navigateur.Html);
            Assert.Contains("Sous-total: 18,50$<br/>Taxe (15%): 2,78$<br/><hr/>Total: 21,28$", navigateur.Html);

            // Going back to the empty choice hides the price and the order button.
            navigateur.Changer("cboPizzas", "");
            Assert.DoesNotContain("lblPrix", navigateur.Html);
            Assert.DoesNotContain("btnCommander", navigateur.Html);
        }

        [Fact]
        public void LivraisonMontreAdresseEtAjouteCinqDollars()
        {
            navigateur.Changer("chkLivraison", "on");
            Assert.Contains("txtAdresse", navigateur.Html);
            Assert.DoesNotContain("lblPrix", navigateur.Html);

            navigateur.Changer("cboPizzas", "10");
            // 10 plus 5 for delivery is 15, and 15 with 15% tax is 17,25.
            Assert.Contains("Livraison: 5$", navigateur.Html);
            Assert.Contains("Total: 17,25$", navigateur.Html);

            // Null removes the field, as a browser leaves out an unchecked box; the total falls to
            // 10 plus tax, which is 11,50.
            navigateur.Changer("chkLivraison", null);
            Assert.DoesNotContain("txtAdresse", navigateur.Html);
            Assert.DoesNotContain("lblAdresse", navigateur.Html);
            Assert.Contains("Livraison: 0$", navigateur.Html);
            Assert.Contains("Total: 11,50$", navigateur.Html);
        }

        [Fact]
        public void CommanderConfirmeLaCommande()
        {
            // Text boxes do not post back, so they are set directly; the test relies on the server
            // rendering them again so that Lire keeps them. The ampersand checks that the name is
            // HTML-encoded in the confirmation.
            navigateur.Champs["txtNom"] = "Ana & Bob";
            navigateur.Champs["txtTelephone"] = "514-555-1234";
            navigateur.Changer("cboPizzas", "10");
            navigateur.Changer("lstTailles", "1,5");
            navigateur.Changer("rdBtnLstCroute", "1");
            navigateur.Changer("chkLivraison", "on");
            navigateur.Changer("chkLstGarnitures$2", "2,5");
            // This is set only after delivery is turned on, because the address box appears only
            // then and each Lire rebuilds Champs from the page.
            navigateur.Champs["txtAdresse"] = "12 rue Principale";
            navigateur.Cliquer("btnCommander", "Commander");
            Assert.Contains("M. ou Mme. Ana &amp; Bob au tel (514-555-1234) <br />", navigateur.Html);
            Assert.Contains("Moyenne pizza Italienne sur une croute Mince(1$)<br />", navigateur.Html);
            Assert.Contains("A livree au 12 rue Principale<br />", navigateur.Html);
            Assert.Contains("<ul><li>Extra Fromage(2,5$)</li></ul>", navigateur.Html);
        }

        [Fact]
        public void CommanderSansLivraisonNiGarnitures()
        {
            // Only the pizza is chosen, so the order uses the first-load defaults for size and
            // crust, with no delivery.
            navigateur.Changer("cboPizzas", "11");
            navigateur.Cliquer("btnCommander", "Commander");
            Assert.Contains("Petite pizza Mexicaine sur une croute Normale(0$)<br />A ramasser au comptoir <br />Sans garnitures  <br />  a ete confirmee.<br />Merci de faire affaire avec LPH.", navigateur.Html);
        }
    }
}
