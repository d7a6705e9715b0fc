/*
 * Holds one brigade member's identity, school, login and sync data, and keeps a shared instance
 * that getInstance returns and reset clears. Only IsSelected and SelectedItem raise
 * PropertyChanged when set. Every other property is a plain auto-property, so a data binding does
 * not see later changes to them.
 */
using System.ComponentModel;

namespace wpf_DORTANOR_escolar.App_Code.Entidades
{
    public class Brigadista : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;
        private void OnChanged(string prop)
        {
            if (PropertyChanged != null) PropertyChanged(this, new PropertyChangedEventArgs(prop));
        }
        /// <summary>
        /// Backing field of the shared instance; it stays null until the first getInstance call and
        /// after each reset.
        /// </summary>
        private static Brigadista instancia  = null;

        public string cveOperador { get; set; }
        public string nombre { get; set; }
        public string aPaterno { get; set; }
        public string aMaterno { get; set; }
        public string cveEscuela { get; set; }
        public System.DateTime fecNacimiento { get; set; }
        public int edad { get; set; }
        public int cveSexo { get; set; }
        public string email { get; set; }

        private bool _IsSelected = false;
        /// <summary>
        /// Raises PropertyChanged through OnChanged on every assignment, including one that repeats
        /// the current value.
        /// </summary>
        public bool IsSelected
        {
            get { return _IsSelected; }
            set { _IsSelected = value; OnChanged("IsSelected"); }
        }

        public string Status { get; set; }
        public bool BAprendeOrg { get; set; }
        public int cveProfesion { get; set; }
        public int Bpasante { get; set; }
        public int cveEntidadNacimiento { get; set; }
        public int cveEstatusSync { get; set; }
        public System.DateTime fecCaptura { get; set; }
        public System.DateTime fecActualizacion { get; set; }
        public System.DateTime fecSincronizacion { get; set; }
        public string usuario { get; set; }
        public string contrasena { get; set; }
        public string motivo_baja { get; set; }

        private object _selectedItem;
        public object SelectedItem
        {
            get
            {
                return this._selectedItem;
            }
            set
            {
                this._selectedItem = value;
                this.OnPropertyChanged(new PropertyChangedEventArgs("SelectedItem"));


            }
        }
        /// <summary>
        /// Raises PropertyChanged with the given arguments; SelectedItem uses this path and
        /// IsSelected uses the private OnChanged, and both reach the same event.
        /// </summary>
        public virtual void OnPropertyChanged(PropertyChangedEventArgs e)
        {
            if (PropertyChanged != null) PropertyChanged(this, e);
        }
        public static Brigadista getInstance()
        {

            if (instancia == null)
            {
                return instancia = new Brigadista();
            }
            else
            {
                return instancia;
            }
        }

        /// <summary>
        /// Clears the shared instance and always returns null; a later getInstance builds a new
        /// Brigadista.
        /// </summary>
        public static Brigadista reset()
        {
            instancia = null;
            return instancia;
        }
    }
}
