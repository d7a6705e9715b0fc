using System;

namespace utileriaFechas
{
    /// <summary>
    /// Clase que contiene funciones auxiliares para los manejos de datos de fecha
    /// </summary>
    public class dateUtil:IopBasicasFechas
    {

        /// <summary>
        /// Metodo publico que te puede decir si el formato de la fecha lleva separador
        /// </summary>
        /// <param name="formato">formatoFecha corresponde a la estructura que contiene el formato de la fecha</param>
        static public bool agregaSeparador(formatoFecha formato)
        {
            // An empty separator means the layout has no separator; a null separator counts as
            // having one, because null differs from "".
            if (formato.Separador != "")
                return true;
            else
                return false;
        }

       /// <summary>
       /// Metodo publico estatico que regresa la estructura de formato de fecha que reconoce nuestro paquete 
       /// </summary>
       /// <param name="formato">string Esta es la reprecentacion del formato de la fecha</param>
       /// <returns>formatoFecha, Regresa la estructura con el formato</returns>
        static public formatoFecha formatosFecha(String formato)
        {
            formatoFecha estructura;

            // The layout string is matched exactly and case-sensitively, so "aaaammdd" is rejected
            // here even though validafechaFormato upper-cases its input.
            switch (formato)
            {
                // Every supported layout uses 2-digit day and month and a 4-digit year; only the
                // order and the separator change between cases.
                case "AAAAMMDD":
                     estructura = new formatoFecha();
                     estructura.OrdenMes = formatoFecha.ordenFecha.segunda;
                     estructura.LongitudMes =2;
                     estructura.OrdenDia =formatoFecha.ordenFecha.tercera;
                     estructura.LongitudDia =2;
                     estructura.OrdenAnio =formatoFecha.ordenFecha.primera;
                     estructura.LongitudAnio = 4;
                     estructura.Separador = "";
                    break;
                 case "AAAA-MM-DD":
                      estructura = new formatoFecha();
                     estructura.OrdenMes = formatoFecha.ordenFecha.segunda;
                     estructura.LongitudMes = 2;
                     estructura.OrdenDia = formatoFecha.ordenFecha.tercera;
                     estructura.LongitudDia = 2;
                     estructura.OrdenAnio = formatoFecha.ordenFecha.primera;
                     estructura.LongitudAnio = 4;
                     estructura.Separador = "-";
                    break;
                case "AAAA/MM/DD":
                     estructura = new formatoFecha();
                     estructura.OrdenMes = formatoFecha.ordenFecha.segunda;
                     estructura.LongitudMes = 2;
                     estructura.OrdenDia = formatoFecha.ordenFecha.tercera;
                     estructura.LongitudDia = 2;
                     estructura.OrdenAnio = formatoFecha.ordenFecha.primera;
                     estructura.LongitudAnio = 4;
                     estructura.Separador = "/";
                    break;
                 case "AAAADDMM":
                      estructura = new formatoFecha();
                     estructura.OrdenMes = formatoFecha.ordenFecha.tercera;
                     estructura.LongitudMes = 2;
                     estructura.OrdenDia = formatoFecha.ordenFecha.segunda;
                     estructura.LongitudDia = 2;
                     estructura.OrdenAnio = formatoFecha.ordenFecha.primera;
                     estructura.LongitudAnio = 4;
                     estructura.Separador = "";
                    break;
                 case "AAAA-DD-MM":
                     estructura = new formatoFecha();
                     estructura.OrdenMes = formatoFecha.ordenFecha.tercera;
                     estructura.LongitudMes = 2;
                     estructura.OrdenDia = formatoFecha.ordenFecha.segunda;
                     estructura.LongitudDia = 2;
                     estructura.OrdenAnio = formatoFecha.ordenFecha.primera;
                     estructura.LongitudAnio = 4;
                     estructura.Separador = "-";
                    break;
                case "AAAA/DD/MM":
                     estructura = new formatoFecha();
                     estructura.OrdenMes = formatoFecha.ordenFecha.tercera;
                     estructura.LongitudMes = 2;
                     estructura.OrdenDia = formatoFecha.ordenFecha.segunda;
                     estructura.LongitudDia = 2;
                     estructura.OrdenAnio = formatoFecha.ordenFecha.primera;
                     estructura.LongitudAnio = 4;
                     estructura.Separador = "/";
                    break;
                case "DDMMAAAA":
                     estructura = new formatoFecha();
                     estructura.OrdenMes = formatoFecha.ordenFecha.segunda;
                     estructura.LongitudMes = 2;
                     estructura.OrdenDia = formatoFecha.ordenFecha.primera;
                     estructura.LongitudDia = 2;
                     estructura.OrdenAnio = formatoFecha.ordenFecha.tercera;
                     estructura.LongitudAnio = 4;
                     estructura.Separador = "";
                     break;
                case "DD-MM-AAAA":
                     estructura = new formatoFecha();
                     estructura.OrdenMes = formatoFecha.ordenFecha.segunda;
                     estructura.LongitudMes = 2;
                     estructura.OrdenDia = formatoFecha.ordenFecha.primera;
                     estructura.LongitudDia = 2;
                     estructura.OrdenAnio = formatoFecha.ordenFecha.tercera;
                     estructura.LongitudAnio = 4;
                     estructura.Separador = "-";
                    break;
                case "DD/MM/AAAA":
                     estructura = new formatoFecha();
                     estructura.OrdenMes = formatoFecha.ordenFecha.segunda;
                     estructura.LongitudMes = 2;
                     estructura.OrdenDia = formatoFecha.ordenFecha.primera;
                     estructura.LongitudDia = 2;
                     estructura.OrdenAnio = formatoFecha.ordenFecha.tercera;
                     estructura.LongitudAnio = 4;
                     estructura.Separador = "/";
                    break;
                 case "MMDDAAAA":
                     estructura = new formatoFecha();
                     estructura.OrdenMes = formatoFecha.ordenFecha.primera;
                     estructura.LongitudMes = 2;
                     estructura.OrdenDia = formatoFecha.ordenFecha.segunda;
                     estructura.LongitudDia = 2;
                     estructura.OrdenAnio = formatoFecha.ordenFecha.tercera;
                     estructura.LongitudAnio = 4;
                     estructura.Separador = "";
                    break;
                case "MM-DD-AAAA":
                     estructura = new formatoFecha();
                     estructura.OrdenMes = formatoFecha.ordenFecha.primera;
                     estructura.LongitudMes = 2;
                     estructura.OrdenDia = formatoFecha.ordenFecha.segunda;
                     estructura.LongitudDia = 2;
                     estructura.OrdenAnio = formatoFecha.ordenFecha.tercera;
                     estructura.LongitudAnio = 4;
                     estructura.Separador = "-";
                    break;
                case "MM/DD/AAAA":
                     estructura = new formatoFecha();
                     estructura.OrdenMes = formatoFecha.ordenFecha.primera;
                     estructura.LongitudMes = 2;
                     estructura.OrdenDia = formatoFecha.ordenFecha.segunda;
                     estructura.LongitudDia = 2;
                     estructura.OrdenAnio = formatoFecha.ordenFecha.tercera;
                     estructura.LongitudAnio = 4;
                     estructura.Separador = "/";
                    break;
                 // Any layout not listed throws, so callers never receive null from this method.
                 default:
                    estructura = null;
                    throw new FormatoFechaNoSoportado("El formato de fecha no es soportado aun !");
            }
            return estructura;
        }

        /// <summary>
        /// Metodo publico estatico que te dice si la fecha tiene el formato que se especifica
        /// </summary>
        /// <param name="formato">Texto con el formato de la fecha</param>
        /// <param name="fecha">Texto que representa la fecha</param>
        /// <returns>Booleano dependerá de si cumple con el formato de la fecha</returns>
        static public bool validafechaFormato(String formato, String fecha)
        {
            // Only the three year-first layouts can be validated; any other layout throws instead
            // of returning false.
            switch (formato.ToUpper())
            {
                case "AAAAMMDD":
                    return validaFecha1(fecha);
                case "AAAA-MM-DD":
                    return validaFecha2(fecha);
                case "AAAA/MM/DD":
                    return validaFecha3(fecha);
            }
            throw new System.NotImplementedException("El formato no es soportado o no tiene implementacion.");
        }

        /// <summary>
        /// Metodo publico estatico que valida de que la fecha cumple con el formato AAAAMMDD y que los valores son correctos
        /// </summary>
        /// <param name="fecha">texto que representa la fecha</param>
        /// <returns>Booleano si la fecha pasa o no pasa la validacion</returns>
        static public bool validaFecha1(String fecha)
        {
            // Exactly 8 characters are required, for example "20240229"; a separated date must
            // lose its separators before it reaches this check.
            if (fecha.Length != 8)
                return false;

            // int.Parse accepts a sign and surrounding spaces, so " 202" or "-001" can still pass
            // this numeric check.
            if (intUtil.isNotInt(fecha.Substring(0, 4)))
                return false;

            int anio = int.Parse(fecha.Substring(0, 4));
            // Years before 1900 are rejected, so "18991231" returns false even though the date
            // exists.
            if (int.Parse(fecha.Substring(0, 4)) < 1900)
                return false;


            if (intUtil.isNotInt(fecha.Substring(4, 2)))
                return false;
            int mes = int.Parse(fecha.Substring(4, 2));
            if (mes < 1 || mes > 12)
                return false;

            if (intUtil.isNotInt(fecha.Substring(6, 2)))
                return false;
            int dia = int.Parse(fecha.Substring(6, 2));
            String diasMaximos;
            // devuelveDiasMaximos throws for a month it does not recognise; that is turned into
            // false here. The month range check above already stops most such values.
            try
            {
                // The raw two-character month text is passed, so a value such as "+1" would parse
                // as 1 but not match any case in devuelveDiasMaximos.
                diasMaximos = devuelveDiasMaximos(fecha.Substring(4, 2), anio);
            }
            catch (Exception)
            {
                return false;
            }

            // Example: for "20230229" the maximum is "28", so day 29 fails; for "20240229" the
            // maximum is "29", so it passes.
            if (dia < 1 || dia > int.Parse(diasMaximos))
                return false;

            return true;
        }

        /// <summary>
        /// Metodo publico estatico que valida de que la fecha cumple con el formato AAAA-MM-DD y que los valores son correctos
        /// </summary>
        /// <param name="fecha">texto que representa la fecha</param>
        /// <returns>Booleano si la fecha pasa o no pasa la validacion</returns>
        static public bool validaFecha2(String fecha)
        {
            // Position 4 must be the separator, so the input must have at least 8 characters; a
            // shorter string returns false.
            if (fecha.Length < 8)
                return false;
            if (fecha.Substring(4, 1) != "-")
                return false;
            if (fecha.Substring(7, 1) != "-")
                return false;

            // Every dash is removed, not only the two checked, so a stray dash elsewhere changes
            // the length and then fails the 8-character check.
            fecha = fecha.Replace("-", "");
            return validaFecha1(fecha);
        }

        /// <summary>
        /// Metodo publico estatico que valida de que la fecha cumple con el formato AAAA/MM/DD y que los valores son correctos
        /// </summary>
        /// <param name="fecha">texto que representa la fecha</param>
        /// <returns>Booleano si la fecha pasa o no pasa la validacion</returns>
        static public bool validaFecha3(String fecha)
        {
            // This follows the same rules as validaFecha2 but uses "/" as the separator.
            if (fecha.Length < 8)
                return false;
            if (fecha.Substring(4, 1) != "/")
                return false;
            if (fecha.Substring(7, 1) != "/")
                return false;

            fecha = fecha.Replace("/", "");
            return validaFecha1(fecha);
        }


        /// <summary>
        /// Metodo publico estatico que devuelve el numero maximo de dias del mes, considerando si el anio es bisiesto
        /// </summary>
        /// <param name="digitos">String que reprecenta los dos digitos del mes en modo texto</param>
        /// <param name="anio">Int que reprecenta el anio en modo entero</param>
        /// <returns>String dependerá del mes</returns>
        static public String devuelveDiasMaximos(String digitos, int anio)
        {
            // The month must be exactly two characters, such as "02"; "2" falls to the default
            // case and throws.
            switch (digitos)
            {
                case "01":
                    return "31"; 
                case "02":
                    if (anio%4 == 0)
                    {
                        // This is the Gregorian leap rule. 2024 and 2000 give 29; 1900 and 2100
                        // give 28.
                        if (  (anio % 100 != 0)  ||  ((anio % 100 == 0) && (anio % 400 == 0)) )
                            return "29";
                    }
                    return "28";
                case "03":
                    return "31";
                case "04":
                    return "30";
                case "05":
                    return "31";
                case "06":
                    return "30";
                case "07":
                    return "31";
                case "08":
                    return "31";
                case "09":
                    return "30";
                case "10":
                    return "31";
                case "11":
                    return "30";
                case "12":
                    return "31";
                default:
                    throw new System.NotImplementedException("No se reconoce el los digitos como mes del año.");
            }
        }
    }
}
