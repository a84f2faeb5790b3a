/*
 * Holds a named kind with a fleet-kind name and an RGB colour, and builds an opaque brush from
 * that colour both at construction and after deserialization. nactifromxml creates instances from
 * XML child elements, and two lookups return fleet kinds through caplikace.adruhfleet.
 */
using System;
using System.Windows.Media;

namespace server5
{
  [Serializable]
  public class cciv : cdruh
    {
      string jmenofleet;
      Byte r;
      Byte g;
      Byte b;
 
    /// <summary>
    /// Not serialized, so OnDeserialization must rebuild it from r, g and b.
    /// </summary>
    [NonSerialized]		
    public SolidColorBrush brush;

    public cciv(Int32 index, string jmeno, string popis, string soubor, string jmenofleet,Byte r, Byte g, Byte b)
			: base(index,jmeno, popis, soubor)
		{
      this.jmenofleet = jmenofleet;
      this.r = r;
      this.g = g;
      this.b = b;
      // Newly constructed objects get their brush through the same path as deserialized ones.
      OnDeserialization(this);
		}

	public override void OnDeserialization(object sender)
	{
		base.OnDeserialization(sender);
      brush = new SolidColorBrush(System.Windows.Media.Color.FromArgb(255, r, g, b));
	}

    public static cciv nactifromxml(Int32 index, System.Xml.XmlNode zaznam)
    {
      string jmeno="";
      string soubor="";
      string jmenofleet = "";
      // A missing colour element stays 255, so only <r>0</r> gives (0,255,255). Convert.ToByte
      // throws on text outside 0 to 255.
      Byte r=255;
      Byte g=255;
      Byte b=255;
		foreach(System.Xml.XmlNode z in zaznam)
		{
			switch(z.Name)
			{
				case "jmeno": jmeno=z.InnerText.Trim(); break;
				case "soubor": soubor=z.InnerText.Trim(); break;
                case "jmenofleet": jmenofleet = z.InnerText.Trim(); break;
                case "r": r = Convert.ToByte(z.InnerText.Trim()); break;
                case "g": g = Convert.ToByte(z.InnerText.Trim()); break;
                case "b": b = Convert.ToByte(z.InnerText.Trim()); break;
			}
		}
		return new cciv(index, jmeno, "", soubor, jmenofleet, r, g, b);
    }

	public cdruhfleet druhfleet()
	{
        return (cdruhfleet)caplikace.adruhfleet.najdi(jmenofleet);
    }
    public cdruhfleet tradefleet()
    {
        // Ignores jmenofleet and always looks up the fixed "fleet_trader" kind.
        return (cdruhfleet)caplikace.adruhfleet.najdi("fleet_trader");
    }
  }
}
