/*
 * Provides two string lists that fill themselves from the business layer when constructed, plus
 * two flat records: one for a member's role assignment and one for user search results. Each new
 * Tipo_Rol or Tipo_Motivo_Baja queries bsnBrigadista again, so a list reflects the data at the
 * moment it was created.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Controls;
using wpf_DORTANOR_escolar.App_Code.Business;

namespace wpf_DORTANOR_escolar.App_Code.Entidades
{
    public class Tipo_Rol : List<string>
    {
        public Tipo_Rol()
        {
            DataTable dt_tipoRol = new bsnBrigadista().obtenerTiposRol();
            // A null or empty table leaves the list empty instead of failing; rows are added in
            // the order the table returns them.
            if (dt_tipoRol != null && dt_tipoRol.Rows.Count > 0)
            {
                foreach (DataRow dr in dt_tipoRol.Rows)
                {
                    // A DBNull cell becomes an empty string here, because DBNull.ToString returns
                    // an empty string.
                    Add(dr["descripcion"].ToString());
                }
            }
        }
    }

    public class Tipo_Motivo_Baja : List<string>
    {
        public Tipo_Motivo_Baja()
        {
            DataTable dt_motivoBaja = new bsnBrigadista().obtenerTiposMotivoBaja();
            if (dt_motivoBaja != null && dt_motivoBaja.Rows.Count > 0)
            {
                foreach (DataRow dr in dt_motivoBaja.Rows)
                {
                    Add(dr["descripcion"].ToString());
                }
            }
        }

    }

    public class Brigadista_Roles
    {
        public Brigadista_Roles()
        {

        }
        public string usuario { get; set; }
        public string contrasena { get; set; }
        public int cveProfesion { get; set; }
        public int pasante { get; set; }
        public int cveRol { get; set; }
        public int cveMotivoBaja { get; set; }
        public string observaciones { get; set; }
        public int cveEstatusSync { get; set; }
        public DateTime fecCaptura { get; set; }
        public DateTime fecActualizacion { get; set; }
        public string cveUsuario { get; set; }
        public string clues { get; set; }
    }

    /// <summary>
    /// Search row for users with every field as text, including the birth date in fecNac, unlike
    /// Brigadista, which keeps a DateTime.
    /// </summary>
    public class Busqueda_Usuarios
    {
        public Busqueda_Usuarios()
        {

        }
        public string cveOperador { get; set; }
        public string nombre { get; set; }
        public string apaterno { get; set; }
        public string amaterno { get; set; }
        public string fecNac { get; set; }
        public string usuario { get; set; }
        public string email { get; set; }
        public string motivo { get; set; }
        public string rol { get; set; }
        public string contraseña { get; set; }
    }
}
