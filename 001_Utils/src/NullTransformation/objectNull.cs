using System;

namespace Utils.NullTransformation {
    /// <summary>
    /// Maps the -1 sentinel, default DateTime and empty strings to DBNull.Value for database
    /// parameters.
    /// </summary>
    public class objectNull {

        //DEVUELVE DBNull EN CASO DE QUE LA VARIABLE SEA -1
        static public Object nulos(int? param)
        {
            // A null nullable and -1 both become DBNull, so -1 can never be stored as a real
            // value.
            if (param == null || param == -1)
                return DBNull.Value;
            else
                return param.Value;
        }

        //DEVUELVE DBNull EN CASO DE QUE LA VARIABLE SEA -1
        static public Object nulos(int param)
        {
            if (param == -1)
                return DBNull.Value;
            else
                return param;
        }

        //DEVUELVE UN VALOR NULL EN CASO DE QUE LA VARIABLE SEA NULL
        static public Object nulos(DateTime? param)
        {
            // default(DateTime) counts as unset, so that exact moment is written as DBNull.
            if (param == null || param == new DateTime())
                return DBNull.Value;
            else
                return param;

        }

        //DEVUELVE UN VALOR NULL EN CASO DE QUE LA VARIABLE SEA NULL
        static public Object nulos(String param)
        {
            // Empty strings become DBNull too, so "" and null read back the same.
            if (string.IsNullOrEmpty(param))
                return DBNull.Value;
            else
                return param;
        }

        //DEVUELVE DBNull EN CASO DE QUE LA VARIABLE SEA -1
        static public Object nulos(double? param)
        {
            // Exact comparison: -1.0 maps to DBNull, but -1.0000001 passes through.
            if (param == null || param == -1)
                return DBNull.Value;
            else
                return param;
        }
    }

}
