using System.ComponentModel;

namespace wpf_DORTANOR_escolar
{
    /// <summary>
    /// Base de los modelos de vista de los menus: avisa a los enlaces cuando cambia una propiedad.
    /// </summary>
    public class ViewModelBase : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        protected void RaisePropertyChanged(string propertyName)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
