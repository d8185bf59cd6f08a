/*
 * Starts the web application for the tests and posts its forms as a browser would. Hote launches
 * start.sh on a free loopback port and waits until webPizzaDB.aspx answers. CollectionHote lets
 * xUnit share one Hote across the "Hote" collection and dispose it afterwards. In Navigateur,
 * Ouvrir must come first because it sets the page. Each Changer or Cliquer then posts Champs, and
 * Lire rebuilds Champs from the reply, so hidden fields travel from one request to the next.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Http;
using System.Net.Sockets;
using System.Text.RegularExpressions;
using System.Threading;
using Xunit;

namespace prjWebCsControleAspNet.Tests
{
    //Démarre l'application par start.sh (nginx + fastcgi-mono-server4) sur un port libre, le temps des tests
    public class Hote : IDisposable
    {
        private readonly Process hote;
        public Uri Adresse { get; }

        public Hote()
        {
            string racine = AppContext.BaseDirectory;
            // Walks up from the test output folder to the folder that holds start.sh.
            while (!File.Exists(Path.Combine(racine, "start.sh")))
            {
                racine = Path.GetDirectoryName(racine);
            }
            // Port 0 lets the OS choose a free port, and the listener is stopped right away so
            // start.sh can bind that port.
            TcpListener ecoute = new TcpListener(IPAddress.Loopback, 0);
            ecoute.Start();
            int port = ((IPEndPoint)ecoute.LocalEndpoint).Port;
            ecoute.Stop();
            Adresse = new Uri("http://127.0.0.1:" + port + "/");
            hote = Process.Start("bash", new[] { Path.Combine(racine, "start.sh"), port.ToString() });

            //Attendre que la page réponde
            using HttpClient client = new HttpClient { BaseAddress = Adresse };
            // Polls every 500 ms for up to three minutes; a failed assert aborts creation of the
            // fixture, and with it every test in the collection.
            for (DateTime limite = DateTime.Now.AddMinutes(3); ; Thread.Sleep(500))
            {
                Assert.False(hote.HasExited, "start.sh s'est arrêté");
                Assert.True(DateTime.Now < limite, "l'application ne répond pas");
                try
                {
                    // Wait wraps a refused connection or a non-success status in
                    // AggregateException, which here just means the application is not ready yet.
                    client.GetStringAsync("webPizzaDB.aspx").Wait();
                    return;
                }
                catch (AggregateException)
                {
                }
            }
        }

        public void Dispose()
        {
            // Kill(true) ends the whole process tree, so the servers started by bash stop too, not
            // only bash itself.
            hote.Kill(true);
            hote.WaitForExit();
        }
    }

    [CollectionDefinition("Hote")]
    public class CollectionHote : ICollectionFixture<Hote>
    {
    }

    //Un formulaire ASP.NET tel qu'un navigateur le renvoie
    public class Navigateur
    {
        private readonly HttpClient client;
        private string page;
        public string Html { get; private set; }
        public Dictionary<string, string> Champs { get; } = new Dictionary<string, string>();

        public Navigateur(Hote hote)
        {
            client = new HttpClient { BaseAddress = hote.Adresse };
        }

        public void Ouvrir(string page)
        {
            this.page = page;
            Lire(client.GetAsync(page).Result);
        }

        //Ce que fait __doPostBack pour un controle AutoPostBack; valeur null: case décochée
        public void Changer(string nom, string valeur)
        {
            if (valeur == null)
            {
                Champs.Remove(nom);
            }
            else
            {
                Champs[nom] = valeur;
            }
            Champs["__EVENTTARGET"] = nom;
            Envoyer();
        }

        public void Cliquer(string bouton, string texte)
        {
            // Lire never keeps submit inputs, so adding the button with its text is what tells the
            // server which button was clicked.
            Champs[bouton] = texte;
            Envoyer();
        }

        private void Envoyer()
        {
            Lire(client.PostAsync(page, new FormUrlEncodedContent(Champs)).Result);
        }

        //Garder les champs que le navigateur renverrait
        private void Lire(HttpResponseMessage reponse)
        {
            Assert.Equal(HttpStatusCode.OK, reponse.StatusCode);
            Assert.Equal("utf-8", reponse.Content.Headers.ContentType.CharSet);
            Html = reponse.Content.ReadAsStringAsync().Result;
            Champs.Clear();
            foreach (Match input in Regex.Matches(Html, "<input [^>]*>"))
            {
                string type = Attribut(input.Value, "type");
                bool coche = input.Value.Contains("checked=\"checked\"");
                // Unchecked checkboxes and radios are left out, as a browser would leave them out;
                // a checked one with no value attribute posts "on".
                if (type == "submit" || (type == "checkbox" || type == "radio") && !coche)
                {
                    continue;
                }
                Champs[Attribut(input.Value, "name")] = Attribut(input.Value, "value") ?? (coche ? "on" : "");
            }
            foreach (Match select in Regex.Matches(Html, "<select name=\"([^\"]*)\".*?</select>", RegexOptions.Singleline))
            {
                // Takes the value of the selected option; when no option is selected, the empty
                // match gives null.
                Champs[select.Groups[1].Value] = Attribut(Regex.Match(select.Value, "<option selected=\"selected\"[^>]*>").Value, "value");
            }
        }

        private static string Attribut(string balise, string nom)
        {
            // The leading space keeps a name such as "name" from matching inside a longer
            // attribute name; only the first match counts, and HTML entities are decoded.
            Match m = Regex.Match(balise, " " + nom + "=\"([^\"]*)\"");
            return m.Success ? WebUtility.HtmlDecode(m.Groups[1].Value) : null;
        }
    }
}
