/*
 * Holds a brigadista's name and operator key as a list item, and raises PropertyChanged whenever
 * IsOccupied is set so that bound views refresh.
 */
using System.ComponentModel;

namespace wpf_DORTANOR_escolar.App_Code.Entidades
{
    public class Brigadista_List_Box : INotifyPropertyChanged
    {
        public string nombre_brigadista;
        public string cveOperador;

        public override string ToString()
        {
            // Supplies the text shown for this item when it is displayed as a string.
            return this.nombre_brigadista;
        }
        private bool _isOccupied;
        public event PropertyChangedEventHandler PropertyChanged;
        private void OnChanged(string prop)
        {
            if (PropertyChanged != null) PropertyChanged(this, new PropertyChangedEventArgs(prop));
        }
        public bool IsOccupied
        {
            get { return _isOccupied; }
            // Raises the event on every set, even when the value is unchanged.
            set { _isOccupied = value; OnChanged("IsOccupied"); }
        }
    }
}
