/*
 * Holds one brigade record with its member count, movement type, description, sync status and
 * three timestamps. It also keeps one shared instance, which getInstance creates on first use and
 * reset discards so that the next call builds a fresh one.
 */
using System;

namespace wpf_DORTANOR_escolar.App_Code.Entidades
{
  public class Brigada
  {
    private static Brigada instancia = null;
    public static Brigada getInstance()
    {
      if (instancia == null)
        return instancia = new Brigada();
      else return instancia;
    }
    public static Brigada reset()
    {
      instancia = null;
      return instancia;
    }
    public Brigada()
    {
    }
    public string cveBrigada { get; set; }
    public int numBrigadistas { get; set; }
    public int tipoMovimiento { get; set; }
    public string desc_brigada { get; set; }
    public int cveEstatusSync { get; set; }
    public DateTime fecCaptura { get; set; }
    public DateTime fecActualizacion { get; set; }
    public DateTime fecSincronizacion { get; set; }
  }
}
