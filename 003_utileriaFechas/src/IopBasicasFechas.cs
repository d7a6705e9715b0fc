namespace utileriaFechas
{
    /// <summary>
    /// Operaciones basicas de fechas; dateUtil la implementa con miembros estaticos.
    /// </summary>
    public interface IopBasicasFechas
    {
    }
}
