/*
 * Declares shared enumerations with no logic: interface language, environment kinds, planet
 * parameters, results of adding a ship, field and storage types, message kinds, unit kinds,
 * trade-route states and what occupies a planet.
 */
using WMPLib;
using System.Windows;
using System.Windows.Media; // kvuli stinovani
using System.Windows.Controls;
using server5.Properties;
using FirebirdSql.Data.FirebirdClient;
using System.Runtime.Remoting;
using System.Windows.Threading;

namespace server5
{
    public enum TypJazyk
    {
        czech,
        english
    }

    public enum TypBadEnviroment
    {
        /// <summary>
        /// None is the first member, so it is the default value, zero, of any unset
        /// TypBadEnviroment.
        /// </summary>
        None,

        Forest,
        Lichens,
        Fishery,
        HydroponicFarm
    }

    public enum TypParametru
    {
        /// <summary>
        /// Credit, not Nic, is the default zero value here, because Nic is declared last.
        /// </summary>
        Credit,
        Food,
        Production,
        Science,
        Tezba,
        Sklad,
        Happy,
        Terraform,
        Terraform_plus,
        Terraform_minus,
        Nic
    }

    // server fronta
        public enum Typerroraddship
        {
            Maxfleet,
            Spacestationfleet,
            Spacestationnomove,
            Planetfleet,
            /// <summary>
            /// OK is last, so a default Typerroraddship is Maxfleet, not OK.
            /// </summary>
            NOK,
            OK
        }

        public enum TypPole {Space,Ground,Water}
        
              
        
        public enum TypSklad {Small,Big}
        public enum TypZprava { NewGame, Pribeh_battlestar_lost, Pirates_first,
            Pirates_base, Scorpion_help, Scorpion_discover}

        public enum TypStroje { Spacestation, Ship, Fighter, Infantry, Tank }
        public enum TypTradeRouteStav { OK,Inprogress, Pirated,Cancel_empty }
        public enum TypStrojeObec
        {
            // co na planete planet
            Spacestation, // pokud na planete je vesmirna stanice
            Spaceship, // pokud lod na planete
            Ground // pokud nic na planete nenni, jen zemina
        }
}
