/*
 * Defines an internal exception type whose three constructors only pass message and inner
 * exception to Exception.
 */
using System;

namespace utileriaFechas
{
	class FormatoFechaNoSoportado : Exception
	{
		public FormatoFechaNoSoportado()
		{
		}
		
		public FormatoFechaNoSoportado(string message)
            : base(message)
        {
        }

        /// <summary>
        /// Keeps the causing exception available as InnerException.
        /// </summary>
        public FormatoFechaNoSoportado(string message, Exception inner)
            : base(message, inner)
        {
        }
	}
}
