using System;


namespace utileriaFechas
{
    /// <summary>
    /// Estructura que describe el orden, la longitud y el separador de los datos de una fecha.
    /// </summary>
    public class formatoFecha
    {

        /// <summary>
        /// Elemento de tipo Enumerador que pone en forma clara los cuales son el orden de los datos
        /// de una fecha. 
        /// </summary>
        public enum ordenFecha
        {
            /// <summary>
            /// The Description attributes are only informational text; no code in this library
            /// reads them.
            /// </summary>
            [System.ComponentModel.Description("No existe en el formato de entrada")]
            ninguna = 0,
            [System.ComponentModel.Description("De izquierda a derecha son los primeros datos")]
            primera = 1,
            [System.ComponentModel.Description("De izquierda a derecha son los segundos datos")]
            segunda = 2,
            [System.ComponentModel.Description("De izquierda a derecha son los terceros datos")]
            tercera = 3
        }


        /// <summary>
        /// Every field stays at its default (null separator, ninguna, 0) until formatosFecha or a
        /// caller sets it.
        /// </summary>
        private String separador;
        private ordenFecha ordenMes;
        private ordenFecha ordenDia;
        private ordenFecha ordenAnio;
        private int longitudMes;
        private int longitudDia;
        private int longitudAnio;

        /// <summary>
        /// Literal que contiene el formato de separador de la fecha.
        /// por ejemplo: - ,/ o ninguno
        /// </summary>
        public string Separador
        {
            // dateUtil.agregaSeparador compares this value with "", so an empty string means the
            // layout has no separator.
            get { return separador; }
            set { separador = value; }
        }
        /// <summary>
        /// Elemento que contiene el ordenFecha del mes, puede ser primera, segunda, tercera o ninguna
        /// </summary>
        public ordenFecha OrdenMes
        {
            get { return ordenMes; }
            set { ordenMes = value; }
        }
        /// <summary>
        /// Elemento que contiene el ordenFecha del dia, puede ser primera, segunda, tercera o ninguna
        /// </summary>
        public ordenFecha OrdenDia
        {
            get { return ordenDia; }
            set { ordenDia = value; }
        }
        /// <summary>
        /// Elemento que contiene el ordenFecha del año, puede ser primera, segunda, tercera o ninguna
        /// </summary>
        public ordenFecha OrdenAnio
        {
            get { return ordenAnio; }
            set { ordenAnio = value; }
        }
        /// <summary>
        /// Elemento que contiene la longitud del mes, por ejemplo 2 
        /// </summary>
        public int LongitudMes
        {
            // regresaFechaStringDateTime uses these lengths as Substring offsets, so they must
            // match the real width of each field.
            get { return longitudMes; }
            set { longitudMes = value; }
        }
        /// <summary>
        /// Elemento que contiene la longitud del dia, por ejemplo 2
        /// </summary>
        public int LongitudDia
        {
            get { return longitudDia; }
            set { longitudDia = value; }
        }
        /// <summary>
        /// Elemento que contiene la longitud del año, por ejemplo 4
        /// </summary> 
        public int LongitudAnio
        {
            get { return longitudAnio; }
            set { longitudAnio = value; }
        }
    }
}
