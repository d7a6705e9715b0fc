namespace globalAlta
{
    /// <summary>
    /// Roles de brigadista, con las claves de DBrigadista_Roles.cveRol.
    /// </summary>
    public enum tBrigadista
    {
        capturista = 5,
        otro = 6
    }
}
