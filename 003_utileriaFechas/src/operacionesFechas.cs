using System;
using System.Text;

namespace utileriaFechas
{
    /// <summary>
    /// Claseque dispone de operaciones de fechas. 
    /// Esta implementada como un singleton.
    /// </summary>
    public class operacionesFechas:dateUtil
    {
        /// <summary>
        /// Lazy creation without a lock: two threads calling getInstance at the same time could
        /// each build an instance.
        /// </summary>
        private static operacionesFechas instancia;
        System.Globalization.CultureInfo currentCulture;

        private operacionesFechas()
        {
            // Dates are formatted with the es-MX culture, which keeps the fixed "MM/dd/yyyy"
            // slicing below independent of the machine's culture.
            currentCulture =  new System.Globalization.CultureInfo("es-MX");
        }

       /// <summary>
       /// Metodo estatico publico que regresa la referencia a la clase singleton.
       /// </summary>
        static public operacionesFechas getInstance()
        {
            if (instancia == null)
            {
                instancia = new operacionesFechas();
                return instancia;
            }
            else
                return instancia;
        }


        /// <summary>
        /// Metodo publico no estatico que te regresa la fecha del sistema en formato DateTime
        /// </summary>
        /// <returns>Regresa la fecha de 
        /// tipo DateTime
        /// </returns>
        public DateTime regresaFechaDelSistemaDateTime()
        {
            DateTime formatoFecha = System.DateTime.Now;
            return formatoFecha;
        }

        /// <summary>
        /// Metodo publico no estatico que regresa la fecha de entrada en formato string.
        /// </summary>
        /// <param name="formatoFecha">Texto que contiene la reprecentacion del formato de la fecha</param>
        /// <param name="fecha">Fecha que se devolverá en formato string con la reprecentación que se manda en formatoFecha</param>
        /// <returns>Texto con la fecha en el formato requerido</returns>
        public string regresaFechaString(String formatoFecha, DateTime fecha)
        {
            formatoFecha estructura = dateUtil.formatosFecha(formatoFecha);

            String dia, mes, anio;

            // The slicing relies on fixed positions. For example, 5 March 2024 gives "03/05/2024":
            // month at 0, day at 3, year at 6.
            String formatoUSA = fecha.ToString("MM/dd/yyyy", currentCulture);

            //Exclusivo para Mexico y el mundo :)
            mes = formatoUSA.Substring(0, 2);
            dia = formatoUSA.Substring(3, 2);
            anio = formatoUSA.Substring(6, 4);


            System.Text.StringBuilder salida = new StringBuilder();

            // One field is placed per position, first to third. A separator follows the first and
            // second positions only, so "AAAA-MM-DD" produces "2024-03-05".
            if (estructura.OrdenAnio == utileriaFechas.formatoFecha.ordenFecha.primera)
            {
                salida.Append(anio);
                apendSeparador(estructura, salida);
            }
            else if (estructura.OrdenDia == utileriaFechas.formatoFecha.ordenFecha.primera)
            {
                salida.Append(dia);
                apendSeparador(estructura, salida);
            }
            else if (estructura.OrdenMes == utileriaFechas.formatoFecha.ordenFecha.primera)
            {
                salida.Append(mes);
                apendSeparador(estructura, salida);
            }

            // If no field is marked as second, nothing is appended here and the output comes out
            // shorter.
            if (estructura.OrdenAnio == utileriaFechas.formatoFecha.ordenFecha.segunda)
            {
                salida.Append(anio);
                apendSeparador(estructura, salida);
            }
            else if (estructura.OrdenDia == utileriaFechas.formatoFecha.ordenFecha.segunda)
            {
                salida.Append(dia);
                apendSeparador(estructura, salida);
            }
            else if (estructura.OrdenMes == utileriaFechas.formatoFecha.ordenFecha.segunda)
            {
                salida.Append(mes);
                apendSeparador(estructura, salida);
            }

            if (estructura.OrdenAnio == utileriaFechas.formatoFecha.ordenFecha.tercera)
            {
                salida.Append(anio);
            }
            else if (estructura.OrdenDia == utileriaFechas.formatoFecha.ordenFecha.tercera)
            {
                salida.Append(dia);
            }
            else if (estructura.OrdenMes == utileriaFechas.formatoFecha.ordenFecha.tercera)
            {
                salida.Append(mes);
            }


            return salida.ToString();
        }

        /// <summary>
        /// Metodo publico no estatico que regresa la fecha del sistema en formato string.
        /// </summary>
        /// <param name="formatoFecha">Texto que indica el formato de fecha de salida</param>
        /// <returns>Texto con la fecha del sistema</returns>
        public string regresaFechaDelSistemaString(String formatoFecha)
        {
            String dia, mes, anio;
            formatoFecha estructura = dateUtil.formatosFecha(formatoFecha);
            // The system date is read once, so the day, month and year all come from the same
            // moment.
            DateTime formatoSist = System.DateTime.Now;
            // These are the same fixed-position slices as in regresaFechaString.
            String formatoUSA = formatoSist.ToString("MM/dd/yyyy", currentCulture);

            //Exclusivo para Mexico y el mundo :)
            mes = formatoUSA.Substring(0, 2);
            dia = formatoUSA.Substring(3, 2);
            anio = formatoUSA.Substring(6, 4);


            System.Text.StringBuilder salida = new StringBuilder();

            if (estructura.OrdenAnio == utileriaFechas.formatoFecha.ordenFecha.primera)
            {
                salida.Append(anio);
                apendSeparador(estructura, salida);
            }
            else if (estructura.OrdenDia == utileriaFechas.formatoFecha.ordenFecha.primera)
            {
                salida.Append(dia);
                apendSeparador(estructura, salida);
            }
            else if (estructura.OrdenMes == utileriaFechas.formatoFecha.ordenFecha.primera)
            {
                salida.Append(mes);
                apendSeparador(estructura, salida);
            }

            if (estructura.OrdenAnio == utileriaFechas.formatoFecha.ordenFecha.segunda)
            {
                salida.Append(anio);
                apendSeparador(estructura, salida);
            }
            else if (estructura.OrdenDia == utileriaFechas.formatoFecha.ordenFecha.segunda)
            {
                salida.Append(dia);
                apendSeparador(estructura, salida);
            }
            else if (estructura.OrdenMes == utileriaFechas.formatoFecha.ordenFecha.segunda)
            {
                salida.Append(mes);
                apendSeparador(estructura, salida);
            }

            if (estructura.OrdenAnio == utileriaFechas.formatoFecha.ordenFecha.tercera)
            {
                salida.Append(anio);
            }
            else if (estructura.OrdenDia == utileriaFechas.formatoFecha.ordenFecha.tercera)
            {
                salida.Append(dia);
            }
            else if (estructura.OrdenMes == utileriaFechas.formatoFecha.ordenFecha.tercera)
            {
                salida.Append(mes);
            }


            return salida.ToString();
        }

        /// <summary>
        /// Metodo publico no estatico que convierte una fecha entre un formato a otro formato
        /// </summary>
        /// <param name="formatoentrada">Texto que indica el formato de fecha de entrada</param>
        /// <param name="formatoSalida">texto que indica el formato de fecha de salida </param>
        /// <param name="fecha">Texto con la fecha a convertir en formato de entrada</param>
        /// <returns>Texto con la nueva fecha</returns>
        public String convierteFechaString(String formatoentrada, String formatoSalida, String fecha)
        {
            // The input is parsed without a validity check, so a bad date or an unknown layout
            // throws from here.
            DateTime formatoFecha = regresaFechaStringDateTime(formatoentrada, fecha);
            String fechaRegreso = regresaFechaString(formatoSalida, formatoFecha);
            return fechaRegreso;
        }


        /// <summary>
        /// Metodo publico no estatico que devuelve la diferencia en dias entre una fecha mayor y una fecha menor
        /// </summary>
        /// <param name="sformatoEntrada">Texto con el formato de las fechas a comparar</param>
        /// <param name="fechaMenor">Texto con la fecha menor</param>
        /// <param name="fechaMayor">Texto con la fecha mayor</param>
        /// <returns>Numero largo con la diferencia devuelta por el sistema</returns>
        public long diferenciaDias(String sformatoEntrada, String fechaMenor, String fechaMayor)
        {
            DateTime formatoFechaMayor = regresaFechaStringDateTime(sformatoEntrada, fechaMayor);
            DateTime formatoFechaMenor = regresaFechaStringDateTime(sformatoEntrada, fechaMenor);
            // Days is the whole-day part of the difference; it is negative when fechaMenor is
            // later than fechaMayor. Both dates are set to 23:59:59, so the time of day cancels
            // out.
            long dias = formatoFechaMayor.Subtract(formatoFechaMenor).Days;
            return dias;
        }

        /// <summary>
        /// Metodo publico no estatico que devuelve la diferencia en dias entre una fecha mayor y una fecha menor
        /// </summary>
        /// <param name="sformatoEntradaMenor">Formato de la Fecha menor</param>
        /// <param name="fechaMenor">Texto con la fecha menor</param>
        /// <param name="sformatoEntradaMayor">Formato de la Fecha mayor</param>
        /// <param name="fechaMayor">Texto con la fecha mayor</param>
        /// <returns>Numero largo con la diferencia devuelta por el sistema</returns>
        public long diferenciaDias(String sformatoEntradaMenor, String fechaMenor, String sformatoEntradaMayor, String fechaMayor)
        {
            DateTime formatoFechaMayor = regresaFechaStringDateTime(sformatoEntradaMayor, fechaMayor);
            DateTime formatoFechaMenor = regresaFechaStringDateTime(sformatoEntradaMenor, fechaMenor);
            // Each date is parsed with its own layout, so the two inputs may use different
            // formats.
            long dias = formatoFechaMayor.Subtract(formatoFechaMenor).Days;
            return dias;
        }

        /// <summary>
        /// Metodo publico no estatico que devuelve si una fecha es mayor que una fecha proporcionada
        /// </summary>
        /// <param name="sformatoEntrada">Texto con el formato de la fecha a comparar</param>
        /// <param name="sfechaReferencia">Texto con la fecha de referencia</param>
        /// <param name="sfechacomparada">Texto con la fecha a comparar</param>
        /// <returns>Booleano TRUE o FALSE si la fecha de referencia es mayor a la comparada</returns>
        public Boolean fechaMayorQue(String sformatoEntrada, String sfechaReferencia, String sfechacomparada)
        {
            DateTime formatoFechaB = regresaFechaStringDateTime(sformatoEntrada, sfechacomparada);
            // This is a strict comparison: equal dates return false.
            if (regresaFechaStringDateTime(sformatoEntrada, sfechaReferencia).CompareTo(formatoFechaB) > 0)
                return true;
            else
                return false;
        }

        /// <summary>
        /// Metodo publico no estatico que devuelve si una fecha es menor que una fecha proporcionada
        /// </summary>
        /// <param name="sformatoEntrada">Texto con el formato de la fecha a comparar</param>
        /// <param name="sfechaReferencia">Texto con la fecha de referencia</param>
        /// <param name="sfechacomparada">Texto con la fecha a comparar</param>
        /// <returns>Booleano TRUE o FALSE si la fecha de referencia es menor a la comparada</returns>
        public Boolean fechaMenorQue(String sformatoEntrada, String sfechaReferencia, String sfechacomparada)
        {
            DateTime formatoFechaB = regresaFechaStringDateTime(sformatoEntrada, sfechacomparada);
            if (regresaFechaStringDateTime(sformatoEntrada, sfechaReferencia).CompareTo(formatoFechaB) < 0)
                return true;
            else
                return false;
        }

        /// <summary>
        /// Metodo publico no estatico que devuelve si una fecha es igual que una fecha proporcionada
        /// </summary>
        /// <param name="sformatoEntrada">Texto con el formato de la fecha a comparar</param>
        /// <param name="sfechaReferencia">Texto con la fecha de referencia</param>
        /// <param name="sfechacomparada">Texto con la fecha a comparar</param>
        /// <returns>Booleano TRUE o FALSE si la fecha de referencia es igual a la comparada</returns>
        public Boolean fechaIgualQue(String sformatoEntrada, String sfechaReferencia, String sfechacomparada)
        {
            DateTime formatoFechaB = regresaFechaStringDateTime(sformatoEntrada, sfechacomparada);
            if (regresaFechaStringDateTime(sformatoEntrada, sfechaReferencia).CompareTo(formatoFechaB) == 0)
                return true;
            else
                return false;
        }



        /// <summary>
        /// Metodo publico NO estatico que regresa la fecha de entrada en formato DateTime.
        /// </summary>
        /// <param name="sformatoEntrada">Este Texto contiene el formato de como esta entrando la 
        /// fecha en formato texto</param>
        /// <param name="fecha">Este es el texto con la fecha</param>
        /// <returns>Este metódo regresa la fecha en formato DateTime</returns>
        public DateTime regresaFechaStringDateTime(String sformatoEntrada, String fecha)
        {
            DateTime salida;


            // These defaults cover any field that is not extracted; every layout that
            // formatosFecha returns sets all three fields.
            String dia = "1";
            String mes = "1";
            String anio = "1900";

            formatoFecha estructura = dateUtil.formatosFecha(sformatoEntrada);

            // All separators are removed before slicing. For example, "05/03/2024" in "DD/MM/AAAA"
            // becomes "05032024".
            if (estructura.Separador.Length != 0)
                fecha = fecha.Replace(estructura.Separador, "");


            // This first pass is repeated by the full-order branches below, which overwrite
            // whatever it extracted.
            if (estructura.OrdenMes == formatoFecha.ordenFecha.primera)
            {
                mes = fecha.Substring(0, estructura.LongitudMes);
            }
            else if (estructura.OrdenAnio == formatoFecha.ordenFecha.primera)
            {
                anio = fecha.Substring(0, estructura.LongitudAnio);
            }
            else if (estructura.OrdenDia == formatoFecha.ordenFecha.primera)
            {
                dia = fecha.Substring(0, estructura.LongitudDia);
            }

            if (estructura.OrdenMes == formatoFecha.ordenFecha.primera &&
                estructura.OrdenDia == formatoFecha.ordenFecha.segunda &&
                estructura.OrdenAnio == formatoFecha.ordenFecha.tercera)
            {
                mes = fecha.Substring(0, estructura.LongitudMes);
                dia = fecha.Substring(estructura.LongitudMes, estructura.LongitudDia);
                anio = fecha.Substring(estructura.LongitudMes + estructura.LongitudDia, estructura.LongitudAnio);
            }
            else if (estructura.OrdenMes == formatoFecha.ordenFecha.primera &&
                estructura.OrdenDia == formatoFecha.ordenFecha.tercera &&
                estructura.OrdenAnio == formatoFecha.ordenFecha.segunda)
            {
                mes = fecha.Substring(0, estructura.LongitudMes);
                anio = fecha.Substring(estructura.LongitudMes, estructura.LongitudAnio);
                dia = fecha.Substring(estructura.LongitudMes + estructura.LongitudAnio, estructura.LongitudDia);
            }
            else if (estructura.OrdenMes == formatoFecha.ordenFecha.tercera &&
                estructura.OrdenDia == formatoFecha.ordenFecha.segunda &&
                estructura.OrdenAnio == formatoFecha.ordenFecha.primera)
            {
                // This branch handles the year-day-month layouts. For example, "20240503" gives
                // anio 2024, dia 05 and mes 03.
                anio = fecha.Substring(0, estructura.LongitudAnio);
                dia = fecha.Substring(estructura.LongitudAnio, estructura.LongitudDia);
                mes = fecha.Substring(estructura.LongitudAnio + estructura.LongitudDia, estructura.LongitudMes);
            }
            else if (estructura.OrdenDia == formatoFecha.ordenFecha.primera &&
                estructura.OrdenAnio == formatoFecha.ordenFecha.segunda &&
                estructura.OrdenMes == formatoFecha.ordenFecha.tercera)
            {
                dia = fecha.Substring(0, estructura.LongitudDia);
                anio = fecha.Substring(estructura.LongitudDia, estructura.LongitudAnio);
                mes = fecha.Substring(estructura.LongitudDia + estructura.LongitudAnio, estructura.LongitudMes);
            }
            else if (estructura.OrdenAnio == formatoFecha.ordenFecha.primera &&
                estructura.OrdenMes == formatoFecha.ordenFecha.segunda &&
                estructura.OrdenDia == formatoFecha.ordenFecha.tercera)
            {
                anio = fecha.Substring(0, estructura.LongitudAnio);
                mes = fecha.Substring(estructura.LongitudAnio, estructura.LongitudMes);
                dia = fecha.Substring(estructura.LongitudAnio + estructura.LongitudMes, estructura.LongitudDia);
            }
            else if (estructura.OrdenDia == formatoFecha.ordenFecha.primera &&
                estructura.OrdenMes == formatoFecha.ordenFecha.segunda &&
                estructura.OrdenAnio == formatoFecha.ordenFecha.tercera)
            {
                dia = fecha.Substring(0, estructura.LongitudDia);
                mes = fecha.Substring(estructura.LongitudDia, estructura.LongitudMes);
                anio = fecha.Substring(estructura.LongitudDia + estructura.LongitudMes, estructura.LongitudAnio);
            }



            // The time is fixed at 23:59:59 so that all parsed dates compare as equal times. An
            // out-of-range day or month throws ArgumentOutOfRangeException, and non-numeric text
            // throws FormatException.
            salida = new DateTime(int.Parse(anio), int.Parse(mes), int.Parse(dia), 23, 59, 59);
            return salida;
        }



        /// <summary>
        /// Metodo publico NO estatico que agrega el separador de una fecha en formato texto
        /// </summary>
        /// <param name="formato">Estructura de formato que contiene entre otras cosas el separador de formato de fecha</param>
        /// <param name="sb">Texto donde se insertara el separador</param>
        public void apendSeparador(formatoFecha formato, System.Text.StringBuilder sb)
        {
            // Nothing is appended when the separator is empty, which is how the formats without
            // separators are built.
            if (dateUtil.agregaSeparador(formato))
                sb.Append(formato.Separador);
        }
    }

}
