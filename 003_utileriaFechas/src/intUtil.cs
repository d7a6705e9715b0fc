using System;

namespace utileriaFechas
{
    /// <summary>
    /// Clase que contiene funciones auxiliares para los manejos de datos entero
    /// </summary>
    public class intUtil
    {

        /// <summary>
        /// Función que evalúa un valor y determina si ese valor es mayor al minimo y menor al máximo
        /// </summary>
        /// <param name="valor" type="int">
        ///     <para>
        ///         Valor entero del cual se desea saber si se encuentra dentro del rango (min,max)
        ///     </para>
        /// </param>
        /// <param name="max">
        ///  Valor máximo del rango 
        /// </param>
        /// <param name="min">
        ///  valor mínimo del rango
        /// </param>
        /// <returns>Regresa TRUE si el valor esta entre el máximo y el mínimo, de lo contrario, FALSE</returns>
        static public bool dentroDeRangoAbierto(int valor, int min, int max)
        {
            // Both ends are excluded. With min 1 and max 5, only 2, 3 and 4 return true.
            if (valor > min && valor < max)
                return true;
            else
                return false;
        }


        /// <summary>
        /// Función que evalúa un valor y determina si ese valor es mayor o igual al minimo y menor o igual al máximo
        /// </summary>
        /// <param name="valor" type="int">
        ///     <para>
        ///         Valor entero del cual se desea saber si se encuentra dentro del rango [min,max]
        ///     </para>
        /// </param>
        /// <param name="max">
        ///  Valor máximo del rango 
        /// </param>
        /// <param name="min">
        ///  valor mínimo del rango
        /// </param>
        /// <returns>Regresa TRUE si el valor esta entre el máximo y el mínimo, de lo contrario, FALSE</returns>
        static public bool dentroDeRangoCerrado(int valor, int min, int max)
        {
            // Both ends are included. With min 1 and max 5, the values 1 through 5 return true.
            if (valor >= min && valor <= max)
                return true;
            else
                return false;
        }

        /// <summary>
        /// Función que evalúa si un valor es númerico 
        /// int o number
        /// </summary>
        /// <param name="valor">
        ///     <value>
        ///         texto que se desea saber si es un numero entero
        ///     </value>
        /// </param>
        /// <returns>Regresa TRUE si el valor es numérico, de lo contrario, FALSE</returns>
        static public bool isInt(String valor)
        {
            try
            {
                // A null value, an empty string or a number outside the Int32 range all throw here
                // and so return false.
                int renglon = int.Parse(valor);
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Función que evalúa si un valor NO es númerico 
        /// int o number
        /// </summary>
        /// <param name="valor">
        ///     <value>
        ///         texto que se desea saber si es un numero entero
        ///     </value>
        /// </param>
        /// <returns>Regresa TRUE si el valor NO es numérico, de lo contrario, FALSE</returns>
        static public bool isNotInt (String valor)        
        {
            try
            {
                // This is the exact opposite of isInt: null, empty, non-numeric or overflowing
                // text returns true.
                int renglon = int.Parse(valor);
                return false;
            }
            catch (Exception)
            {
                return true;
            }
        }
    }
}
