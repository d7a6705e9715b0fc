namespace wpf_DORTANOR_escolar.App_Code.util
{
    /// <summary>
    /// Renglon de la lista de integrantes de una brigada; IsOccupied pinta el nombre cuando su folio
    /// espera validacion.
    /// </summary>
    public class ListBoxPintados
    {
        public string nombre { get; set; }
        public bool IsOccupied { get; set; }
    }
}
