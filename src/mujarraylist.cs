/*
 * Untyped ArrayList base for the game's data collections, with map and fleet subclasses. Elements
 * are treated as cbase and found by jmeno or index through linear scans. nactixml fills a list
 * from an XML file, using the uzel key to pick which type's nactifromxml builds each record.
 * mujarraylistmap adds drawing and hit-testing over cgmapobject elements, and mujarraylistfleet
 * removes fleets that have no ships left. save writes the whole list with BinaryFormatter into the
 * save folder.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Collections;
using System.Xml;
using System.Windows;
using System.Windows.Media;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using System.Windows.Controls;
using System.Security.Cryptography;
using nutilitywpf2D;

namespace server5
{
    /// <summary>
    /// Summary description for bod.
    /// </summary>
    /// 
    [Serializable()]
    public class bod
    {
        public long x, y;

        public bod(long x, long y)
        {
            this.x = x;
            this.y = y;
        }
    }


    [Serializable()]
    public class mujarraylist : ArrayList
    {

        public mujarraylist()
        {

        }

        public void nactixml(string soubor, string uzel)
        {

            int i = 0;
            XmlDocument doc = new XmlDocument();
            doc.Load(soubor);
            XmlElement root = doc.DocumentElement;
            // i increases for every child node of the root, including nodes that match no branch,
            // so each record's index is its position in the document.
            foreach (XmlNode ja in root)
            {
                if (uzel == "/stars_druh") this.Add(cdruhstar.nactifromxml(i, ja));
                if (uzel == "/stars") this.Add(cstar.nactifromxml(i, ja));
                if (uzel == "/planets") this.Add(cplanet.nactifromxml(i, ja));
                if (uzel == "/planets_druh") this.Add(cdruhplanet.nactifromxml(i, ja));
                if (uzel == "/stavba_druh") this.Add(cdruhstavba.nactifromxml(i, ja));
                if (uzel == "/resource") this.Add(csurovinadruh.nactifromxml(i, ja));
                if (uzel == "/module") this.Add(cmoduldruh.nactifromxml(i, ja));
                if (uzel == "/civ") this.Add(cciv.nactifromxml(i, ja));
                if (uzel == "/ship_class") this.Add(cshipclass.nactifromxml(i, ja));
                if (uzel == "/fleet_druh") this.Add(cdruhfleet.nactifromxml(i, ja));
                if (uzel == "/technologie") this.Add(ctech.nactifromxml(i, ja));
                if (uzel == "/zpravy") this.Add(czprava.nactifromxml(i, ja));
                i++;
            }
            // Duplicate indexes are checked only for the technology list.
            if (uzel == "/technologie") kontrolaindexu("Tech");

        }

        public object najdi(string jmeno)
        {
            cbase pom = null;
            foreach (cbase ja in this)
            {
                // The first match wins, later entries with the same name are never returned, and
                // null means no match.
                if (ja.jmeno == jmeno)
                {
                    pom = ja;
                    break;
                }
            }
            return pom;
        }

        public int pocet(string jmeno)
        {
            int i = 0;
            foreach (cbase ja in this)
            {
                if (ja.jmeno == jmeno)
                {
                    i++;
                }
            }
            return i;
        }

        /// <summary>
        /// Returns the item after the named one, wrapping to the first, also in a list of one; an
        /// unknown name also yields the first. An empty list gives null.
        /// </summary>
        public object next(string jmeno)
        {
            cbase pom = null;
            bool found = false;
            foreach (cbase ja in this)
            {
                if (found)
                {
                    pom = ja;
                    break;
                }
                if (ja.jmeno == jmeno)
                {
                    found = true;
                }
            }
            if (this.Count > 0 && pom == null)
            {
                pom = (cbase)this[0];
                found = true;
            }
            if (!found) if (this.Count > 0) pom = (cbase)this[0];

            return pom;
        }

        public void kontrolaindexu(string kolekce)
        {
            // Every pair is compared in both orders, so a clashing pair gives two messages. The
            // break ends only the inner loop, so each element reports at most one clash.
            foreach (cbase ja in this)
            {
                foreach (cbase ne in this)
                    if (ja != ne)
                    {
                        if (ja.index == ne.index)
                        {
                            MessageBox.Show(kolekce + " - Chyba v indexech: " + ja.jmeno + " " + ne.jmeno);
                            break;
                        }
                    }
            }
        }

        public bool kontrolaunikatnostijmena(cbase objekt, string jmeno)
        {
            bool print = true;
            foreach (cbase ja in this)
            {
                // The object itself is skipped by index, so keeping its own name passes. The first
                // other entry with the name shows a warning and returns false.
                if (ja.index != objekt.index)
                    if (ja.jmeno == jmeno)
                    {
                        MessageBox.Show("Pozor, jméno " + jmeno + " již je použito, použijte jiný název / jméno!");
                        print = false;
                        break;
                    }
            }
            return print;
        }

        public bool rename(cbase objekt, string newjmeno)
        {
            if (kontrolaunikatnostijmena(objekt, newjmeno))
            {
                // Renames the first entry with objekt's current name, which may be another
                // instance with the same name. Returns false if none is found.
                cbase pom = (cbase)this.najdi(objekt.jmeno);
                if (pom != null)
                {
                    pom.jmeno = newjmeno;
                    return true;
                }
                else return false;
            }
            else
            {
                return false;
            }
        }


        public object najdi(int index)
        {
            cbase pom = null;
            foreach (cbase ja in this)
            {
                if (ja.index == index)
                {
                    pom = ja;
                    break;
                }
            }
            return pom;
        }

        public int createindex()
        {
            return createindex(0);

        }

        public int createindex(int start)
        {
            // Each hit moves i up by one and rescans the whole list, so the result is the smallest
            // free index at or above start: indexes 0, 1 and 3 give 2.
            int i = start;
            bool najdeno = false;
            while (!najdeno)
            {
                najdeno = true;
                foreach (cbase ja in this)
                {
                    if (ja.index == i)
                    {
                        i++;
                        najdeno = false;
                        break;
                    }
                }
            }
            return i;
        }


        public void save(string jmeno)
        {
            BinaryFormatter formatter = new BinaryFormatter();
            // FileMode.Create overwrites an existing file. The save folder must already exist and
            // every element must be serializable.
            Stream stream = new FileStream("save/" + jmeno,
            FileMode.Create, FileAccess.Write, FileShare.None);
            formatter.Serialize(stream, this);
            stream.Close();
        }



    }

    [Serializable()]
    public class mujarraylistmap : mujarraylist
    {

        public mujarraylistmap()
        {

        }

        public void kresli(DrawingContext dc)
        {
            // Draws in list order, so later elements are painted over earlier ones.
            foreach (cgmapobject cgo in this)
            {
                cgo.kresli(dc);
            }
        }

        public void kresli(DrawingContext dc, Vector pos)
        {
            foreach (cgmapobject cgo in this)
            {
                cgo.kresli(dc, pos);
            }
        }



        /// <summary>
        /// Returns the first element whose click test hits, so earlier elements win where they
        /// overlap, or null.
        /// </summary>
        public cgmapobject click(Vector mousepos)
        {

            cgmapobject o = null;
            foreach (cgmapobject cgo in this)
            {
                if (cgo.click(mousepos))
                {
                    o = cgo;
                    break;
                }
            }
            return o;
        }

        /// <summary>
        /// Same first-hit search as click, using each element's clicksound test.
        /// </summary>
        public cgmapobject clicksound(Vector mousepos)
        {

            cgmapobject o = null;
            foreach (cgmapobject cgo in this)
            {
                if (cgo.clicksound(mousepos))
                {
                    o = cgo;
                    break;
                }
            }
            return o;
        }
    }

    [Serializable()]
    public class mujarraylistfleet : mujarraylistmap
    {

        public mujarraylistfleet()
        {

        }

        /// <summary>
        /// Asks the fleet to recheck its capacity. If it has no ships left, clears the map's
        /// current object when that object is this fleet and returns the fleet; otherwise returns
        /// null.
        /// </summary>
        private cfleetpredek kapacitakontrola(cfleetpredek f) //kdynek je kapacita = 0 vrací objekt f
        {
            cfleetpredek pom = null;

            f.kapacitakontrola();
            if (f.aship.Count <= 0)
            {
                if (f == caplikace.mapa.Aktualniobjekt) caplikace.mapa.Aktualniobjekt = null;
                pom = f;
            }

            return pom;

        }

        public void fleetcontrolsesmazanim()
        {
            // Empty fleets are collected first and removed afterwards, because changing an
            // ArrayList during foreach throws.
            mujarraylist pomarr = new mujarraylist();
            foreach (cfleetpredek f in this)
            {
                if (kapacitakontrola(f) != null)
                {
                    pomarr.Add(f);
                }
            }

            foreach (cfleetpredek f in pomarr)
            {
                this.Remove(f);
            }

        }

        /// <summary>
        /// Returns true only when the fleet had no ships and was removed. A null fleet gives false.
        /// </summary>
        public bool fleetcontrolsesmazanim(cfleetpredek fleet)
        {
            bool pom = false;
            if (fleet != null)
            {
                if (this.kapacitakontrola(fleet) != null)
                {
                    this.Remove(fleet);
                    pom = true;
                }
            }

            return pom;

        }




    }
}
