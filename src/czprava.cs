/*
 * Message with a title and a text, loaded from XML in the language chosen by caplikace.jazyk and
 * shown in a modal Finfobox. For English, nactifromxml reads the nazeveg and texteg children, and
 * otherwise nazev and text. jmeno is read in both cases and other children are ignored. The
 * constructor turns escaped line-break markers into real line breaks and removes double quotes
 * before storing the text.
 */
using System;
using System.Xml;
using nutilitywpf2D;

namespace server5
{
    public class czprava : cbase
    {
        private string nazev;
        private string text;

        public string Nazev
        {
            get { return nazev; }
        }

        public string Text
        {
            get { return text; }
        }

        public czprava(int index, string jmeno, string nazev, string text) : base(index, jmeno)
        {
            this.nazev = nazev;
            // Only the literal characters backslash-r-backslash-n with one space on each side are
            // replaced. A marker without those spaces stays in the text as typed.
            this.text = text.Replace(" \\r\\n ", Environment.NewLine).Replace("\"","");
        }
        public static czprava nactifromxml(int index, XmlNode zaznam)
        {
            string nazev = "";
            string jmeno = "";
            string text = "";

            foreach (XmlNode uz in zaznam)
            {
                // The language is checked for each child, so switching jazyk after loading does
                // not change messages that are already built.
                if (caplikace.jazyk == TypJazyk.english)
                {
                    switch (uz.Name)
                    {
                        case "jmeno": jmeno = uz.InnerText.Trim();
                            break;
                        case "nazeveg": nazev = uz.InnerText.Trim();
                            break;
                        case "texteg": text = uz.InnerText.Trim();
                            break;
                    }
                }
                else
                {
                    switch (uz.Name)
                    {
                        case "jmeno": jmeno = uz.InnerText.Trim();
                            break;
                        case "nazev": nazev = uz.InnerText.Trim();
                            break;
                        case "text": text = uz.InnerText.Trim();
                            break;
                    }
                }
            }
            return new czprava(index, jmeno, nazev, text);

        }

        public void showform()
        {
            Finfobox fox = new Finfobox(nazev, text);
            // ShowDialog blocks until the box is closed.
            fox.ShowDialog();
        }

        /// <summary>
        /// Shows any title and text without building a message object.
        /// </summary>
        public static void showform(string nazev,string text)
        {
            Finfobox fox = new Finfobox(nazev, text);
            fox.ShowDialog();
        }
    }
}
