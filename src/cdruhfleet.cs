/*
 * Fleet type definition that is loaded from XML and drawn on the map with a name label.
 * nactifromxml reads only the jmeno, soubor and soubor_nahled children of one record, leaves empty
 * strings for any that are missing, and always passes an empty description to the base. kresli
 * draws the fleet through the inherited kresli, then the label.
 */
using System;
using System.Windows;
using System.Windows.Media;
using System.Xml;


namespace server5
{
    [Serializable()]
    public class cdruhfleet : cdruhfleetplanet
    {
        public cdruhfleet(int index,string jmeno,string popis,string soubor, string soubornahled) : base(index, jmeno, popis,soubor, soubornahled)
        {
           
        }

        public static cdruhfleet nactifromxml(int index, XmlNode zaznam)
        {
            string jmeno = "";
            string file = "";
            string filetexture = "";
            foreach (XmlNode uz in zaznam)
            {
                switch (uz.Name)
                {           
                    case "jmeno":
                        jmeno = uz.InnerText.Trim();
                        break;
                    case "soubor":
                        file = uz.InnerText.Trim();
                        break;
                    case "soubor_nahled":
                        filetexture = uz.InnerText.Trim();
                        break;
                }
            }
           
            return new cdruhfleet(index, jmeno, "",file,filetexture);
        }
        
        public Point kresli(DrawingContext dc, string ljmeno, Vector pos, bool rotx)
        {
            kresli(dc, pos, rotx);
            // The label starts right of pos by the name's character count plus 3 units, so a
            // 5-letter name is offset by 8; the Point comes from kreslitext.
            return kreslitext(dc, ljmeno, new Vector(pos.X + ljmeno.Length + 3, pos.Y), caplikace.brushtradeship, 8);
        }
        

    }
}
