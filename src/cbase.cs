/*
 * Base record for game objects holding an index and a name. It is comparable by name and is marked
 * serializable, with a deserialization hook that derived classes override.
 */
using System;
using System.Windows;
using nutilitywpf2D;
#pragma warning disable 1591
namespace server5
{
    [Serializable]
   public   class cbase : IComparable, System.Runtime.Serialization.IDeserializationCallback
    {
       public int index;
       
        public string jmeno;
      
        public int Index
        {
            get
            {
                return index;
            }
        }
        public string Jmeno
        {
            get
            {
                return jmeno;
            }
        }

        public cbase()
        {
           
        }
        public cbase(int  index)
        {
            
            this.index = index;
        }
        public cbase(int index, string jmeno)
        {
            this.index = index;
            this.jmeno = jmeno;
           
          
        }

    /// <summary>
    /// Empty here; derived classes override it to rebuild non-serialized state.
    /// </summary>
    public virtual void OnDeserialization(Object sender)
{ 
  
}
        /// <summary>
        /// Orders by jmeno with String.Compare. Anything that is not a cbase, including null,
        /// throws ArgumentException.
        /// </summary>
        public int CompareTo(Object obj)
        {
            if (!(obj is cbase))
                throw new ArgumentException("Predany objekt neni typu cbase");
            
            cbase pom = (cbase)obj;
            return String.Compare(this.jmeno, pom.jmeno);
        } 





        
    }
}
