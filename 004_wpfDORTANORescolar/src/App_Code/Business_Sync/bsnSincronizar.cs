/*
 * Tells whether local tables still hold records to upload, by counting rows with particular
 * cveEstatusSync values in separate queries. informacionPendientePorSubirJurisdiccion adds the
 * DNiño and DTutor counts for status 1 or 3. The Brigadas, Capturista and UM checks each count one
 * table, DBrigadista, DValoracion or DValoracionSeguimientoMediciones, for status 1. Every count
 * method replaces the consulta, datacon and sqlDT fields before it runs, and none catches
 * exceptions, so a failed query reaches the caller.
 */
using System;
using System.Data.OleDb;
using System.Linq;
using System.Text;


namespace wpf_DORTANOR_escolar.App_Code.Business_Sync
{
   public  class bsnSincronizar:bsn
    {
        /// <summary>
        /// Rebuilt by each count method, so it holds only the most recent query's text.
        /// </summary>
        private StringBuilder consulta;
        public bsnSincronizar()
        {

        }

        /// <summary>
        /// Both counts are always queried, children first. Any positive sum gives true: for
        /// example, 0 children and 2 tutors sum to 2, so the result is true.
        /// </summary>
        internal bool informacionPendientePorSubirJurisdiccion()
        {
            int totalNiños = obtenerRegistrosNiñosPendientes();
            int totalTutores = obtenerRegistrosTutorPendientes();

            if((totalNiños + totalTutores) > 0 )
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        internal bool informacionPendientePorSubirBrigadas()
        {
            if(obtenerRegistrosBrigadistaPendiente() > 0)
            {
                return true;
            }
            else
            {
                return false;
            }
            
        }


        internal bool informacionPendientePorSubirCapturista()
        {
            if(obtenerRegistrosValoracionPendiente() > 0)
            {
                return true;
            }
            else
            {
                return false;
            }
            
        }

        private int obtenerRegistrosBrigadistaPendiente()
        {
            consulta = new StringBuilder();
            datacon = new DataConexion();

            consulta.Append("select count(*) from DBrigadista where cveEstatusSync = 1");

            sqlDT = datacon.EjecutaSPConsulta1(consulta.ToString());

            // A COUNT query with no GROUP BY returns exactly one row, so row 0 is read directly
            // and converted through its string form.
            int registros = Convert.ToInt32(sqlDT.Rows[0][0].ToString());

            return registros;

        }

        private int obtenerRegistrosValoracionPendiente()
        {
            consulta = new StringBuilder();
            datacon = new DataConexion();

            // COUNT(cveNiño) skips rows whose cveNiño is NULL, so such rows never make this check
            // true. The value is read by its TOTAL alias, while the other counts read column 0.
            consulta.Append("select count(cveNiño) AS TOTAL from DValoracion WHERE cveEstatusSync = 1");

            sqlDT = datacon.EjecutaSPConsulta1(consulta.ToString());

            int registros = Convert.ToInt32(sqlDT.Rows[0]["TOTAL"].ToString());

            return registros;

        }

        private int obtenerRegistrosTutorPendientes()
        {
            consulta = new StringBuilder();
            datacon = new DataConexion();

            // Tutors and children count as pending with status 1 or 3, while the other tables
            // count only status 1.
            consulta.Append("select count(t.cveTutor) from DTutor t where t.cveEstatusSync in (1,3) ");

            sqlDT = datacon.EjecutaSPConsulta1(consulta.ToString());

            int registros = Convert.ToInt32(sqlDT.Rows[0][0].ToString());

            return registros;

        }
        private int obtenerRegistrosNiñosPendientes()
        {
            consulta = new StringBuilder();
            datacon = new DataConexion();

            consulta.Append("select count(d.cveNiño) from DNiño d where d.cveEstatusSync in (1,3) ");

            sqlDT = datacon.EjecutaSPConsulta1(consulta.ToString());

            int registros = Convert.ToInt32(sqlDT.Rows[0][0].ToString());

            return registros;
        }

        internal bool informacionPendientePorSubirUM()
        {
            if(obtenerRegistrosValoracionPendiente_UM() >0)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        private int obtenerRegistrosValoracionPendiente_UM()
        {
            consulta = new StringBuilder();
            datacon = new DataConexion();

            // Uses the same rule as the capture check, status 1 and a cveNiño that is not NULL,
            // but counts rows in DValoracionSeguimientoMediciones.
            consulta.Append("select count(cveNiño) AS TOTAL from DValoracionSeguimientoMediciones WHERE cveEstatusSync = 1");

            sqlDT = datacon.EjecutaSPConsulta1(consulta.ToString());

            int registros = Convert.ToInt32(sqlDT.Rows[0]["TOTAL"].ToString());

            return registros;
        }
    }
}
