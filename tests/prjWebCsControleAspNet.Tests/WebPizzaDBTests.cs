/*
 * Checks, through the shared host, that webPizzaDB.aspx answers with status 200 in UTF-8 and
 * renders the form whose id is form1.
 */
using Xunit;

namespace prjWebCsControleAspNet.Tests
{
    [Collection("Hote")]
    public class WebPizzaDBTests
    {
        private readonly Navigateur navigateur;

        public WebPizzaDBTests(Hote hote)
        {
            navigateur = new Navigateur(hote);
        }

        [Fact]
        public void PageRepondAvecSonFormulaire()
        {
            navigateur.Ouvrir("webPizzaDB.aspx");
            Assert.Matches("<form [^>]*id=\"form1\"", navigateur.Html);
        }
    }
}
