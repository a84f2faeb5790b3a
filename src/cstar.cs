/*
 * A star map object that draws itself through its cdruhstar kind and can seed the map's planet
 * list when it is built. nactifromxml reads coordinates, name, kind and the generation flag from
 * the child elements of an XML node and calls the constructor. aktualniobjekt adds a text panel
 * with the name, spectral class and description. Because the constructor adds planets to
 * caplikace.mapa, the map and its planet kinds must exist before stars are built.
 */
using System;
using System.Windows;
using System.Windows.Media;
using System.Xml;
using nutilitywpf2D;

namespace server5
{
    /// <summary>
    /// Summary description for cstar
    /// </summary>
    [Serializable()]
    public class cstar : cgmapobject
    {
        protected cdruhstar druh;
		
		public cstar(int index, long x, long y, string jmeno, int autogenerace, cdruhstar druh ) : base(index,Convert.ToDouble(x),Convert.ToDouble(y), jmeno, druh)
		{
            this.druh = druh;

            // When the flag is 1, the tests on x+y run in order and the first divisor that matches
            // wins. A sum of 58 (÷29) adds nothing, 38 (÷19) adds one GasI, 63 is caught by 7
            // before 9 or 3, 27 (÷9) adds three planets, and 33 (÷3) adds two. A sum of 0 matches
            // 29, so it also adds nothing. Every generated planet gets the star's index.
            if (autogenerace==1)
            {
                //planet generation
                if ((x + y) % 29 == 0)
                {
                }
                else if ((x + y) % 19 == 0)
                    caplikace.mapa.aplanet.Add(new cplanet(index, jmeno + "01", (cdruhplanet)caplikace.mapa.adruhplanet.najdi("GasI"), this, null, false, 25, "", -270));
                else
                    if ((x + y) % 7 == 0)
                    {
                        caplikace.mapa.aplanet.Add(new cplanet(index, jmeno + "01", (cdruhplanet)caplikace.mapa.adruhplanet.najdi("Earthly"), this, null, false, 10, "Water", 120));
                        caplikace.mapa.aplanet.Add(new cplanet(index, jmeno + "02", (cdruhplanet)caplikace.mapa.adruhplanet.najdi("GasII"), this, null, false, 25, "", -270));
                    }
                    else                
                        if ((x + y) % 9 == 0)
                        {
                            caplikace.mapa.aplanet.Add(new cplanet(index, jmeno + "01", (cdruhplanet)caplikace.mapa.adruhplanet.najdi("Earthly"), this, null, false, 12, "Water", 190));
                            caplikace.mapa.aplanet.Add(new cplanet(index, jmeno + "02", (cdruhplanet)caplikace.mapa.adruhplanet.najdi("Desert"), this, null, false, 10, "Uran", -110));
                            caplikace.mapa.aplanet.Add(new cplanet(index, jmeno + "03", (cdruhplanet)caplikace.mapa.adruhplanet.najdi("GasIII"), this, null, false, 25, "", 290));
                        }
                        else
                            if ((x + y) % 3 == 0)
                            {
                                caplikace.mapa.aplanet.Add(new cplanet(index, jmeno + "01", (cdruhplanet)caplikace.mapa.adruhplanet.najdi("Rocky"), this, null, false, 10, "Gold", -270));
                                caplikace.mapa.aplanet.Add(new cplanet(index, jmeno + "02", (cdruhplanet)caplikace.mapa.adruhplanet.najdi("GasIV"), this, null, false, 25, "", 310));
                                // The third, Earthly planet is added only for a star kind with
                                // index 0.
                                if (druh.index==0) caplikace.mapa.aplanet.Add(new cplanet(index, jmeno + "03", (cdruhplanet)caplikace.mapa.adruhplanet.najdi("Earthly"), this, null, false, 10, "Water", 140));
                            }
                            else                        
                            {
                                // Sums divisible by none of the divisors get two planets for kind
                                // index 0 or 1, and a single Frozen planet otherwise.
                                if (druh.index < 2)
                                {
                                    caplikace.mapa.aplanet.Add(new cplanet(index, jmeno + "01", (cdruhplanet)caplikace.mapa.adruhplanet.najdi("GasIV"), this, null, false, 25, "", 190));
                                    caplikace.mapa.aplanet.Add(new cplanet(index, jmeno + "02", (cdruhplanet)caplikace.mapa.adruhplanet.najdi("Desert"), this, null, false, 7, "", -90));
                                }
                                else
                                    caplikace.mapa.aplanet.Add(new cplanet(index, jmeno + "01", (cdruhplanet)caplikace.mapa.adruhplanet.najdi("Frozen"), this, null, false, 7, "", 210));
                            }
            }
		}
        public static cstar nactifromxml(int index, XmlNode zaznam)
        {
            int xp,yp;
            xp=0;
            yp=0;
            string jmenop="";
            string druh="";
            int autogenerace = 0;
            // Unknown element names are ignored, and a missing x or y stays 0; non-numeric text in
            // x, y or autogenerace makes Convert.ToInt32 throw.
            foreach ( XmlNode prvek in zaznam )
            {
                switch(prvek.Name)
                {
                    case "x":
                        xp = Convert.ToInt32(prvek.InnerText);
                        break;
                    case "y":
                        yp = Convert.ToInt32(prvek.InnerText);
                        break;
                    case "autogenerace":
                        autogenerace = Convert.ToInt32(prvek.InnerText);
                        break;                        
                    case "jmeno":
                        jmenop = prvek.InnerText.Trim();
                        break;
                    case "druh": 
                        druh = prvek.InnerText.Trim();
                        break;
                }
            }
            return new cstar(index, xp, yp, jmenop, autogenerace, (cdruhstar)caplikace.mapa.adruhstar.najdi(druh));
        }
        
        public override void kresli(DrawingContext dc,Vector pos)
        {
            druh.kresli(dc, jmeno, relativeposition(pos));
        }

        public override void aktualniobjekt(DrawingContext dc, Vector pos, Fhlavni f)
        {
            base.aktualniobjekt(dc, pos, f);
            double xx = f.ActualWidth - 190;
            double yy = f.ActualHeight - 320;
            cutilitywpf2D.kreslitext(dc, xx, yy, jmeno, 12, System.Windows.Media.Brushes.Yellow);            
            yy = yy + 15;
            cutilitywpf2D.kreslitext(dc, xx, yy, "Spectral class: " + druh.spektrum, 11, System.Windows.Media.Brushes.Gold);            
            yy = yy + 15;
            cutilitywpf2D.kreslitext(dc, xx, yy, druh.popis, 11, System.Windows.Media.Brushes.Gold);
        }

        public void kresliradarpanel(DrawingContext dc, double odsazenix, double odsazeniy, double pomerx, double pomery)
        {            
            // The map position is scaled down by pomerx and pomery and rounded to an integer
            // before the offset is added; X 1000 with pomerx 10 and offset 5 gives 105.
            druh.kresliradarpanel(dc, odsazenix + Convert.ToInt32(this.position.X / pomerx), odsazeniy + Convert.ToInt32(this.position.Y / pomery));
        }
        public bool zonazivota(int vzdalenost)
        {
            return druh.zonazivota(vzdalenost);
        }
    }
}
