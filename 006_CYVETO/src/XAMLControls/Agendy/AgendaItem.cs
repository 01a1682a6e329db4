/*
 * Holds one agenda definition as plain settable properties and exposes it through
 * Framework.IDefiniceAgendy. CYVETOSeznamDefinovanychAgend.VratDefiniciAgendy creates it and fills
 * ID, Label, Description, Picture, AssemblyName and ClassName from the attributes of an AGENDA
 * element. IDNadrizenaAgenda, GuidProFrmWorking and Parms are not set there.
 */
namespace CYVETO.XAMLControls.Agendy
{
    using Framework = CYVETO.CYVETOFramework;
    public class AgendaItem : Framework.IDefiniceAgendy
    {
        /// <summary>
        /// Parms starts as a new ParametryProAgendu, so it is non-null until a caller assigns null
        /// through the setter.
        /// </summary>
        public AgendaItem()
        {
            parms = new Framework.ParametryProAgendu();
        }
        private string id;

        public string ID
        {
            get { return id; }
            set { id = value; }
        }

        private string label;

        public string Label
        {
            get { return label; }
            set { label = value; }
        }

        private string description;

        public string Description
        {
            get { return description; }
            set { description = value; }
        }

        private string picture;

        /// <summary>
        /// The lookup fills this from the AGENDA element's ICOFile attribute; the getter returns
        /// the stored text unchanged.
        /// </summary>
        public string Picture
        {
            get
            {
                string returnString = picture;
                return returnString;
            }
            set { picture = value; }
        }

        private string assemblyName;

        public string AssemblyName
        {
            get { return assemblyName; }
            set { assemblyName = value; }
        }

        private string className;

        public string ClassName
        {
            get { return className; }
            set { className = value; }
        }

        private string idNadrizenaAgenda;

        public string IDNadrizenaAgenda
        {
            get { return idNadrizenaAgenda; }
            set { idNadrizenaAgenda = value; }
        }
        private Framework.ParametryProAgendu parms;

        public Framework.ParametryProAgendu Parms
        {
            get { return parms; }
            set { parms = value; }
        }

        private string guidProFrmWorking;

        public string GuidProFrmWorking
        {
            get { return guidProFrmWorking; }
            set { guidProFrmWorking = value; }
        }
    }
}
