/*
 * The program's log, written to standard output.
 */
using System;

namespace Styx.Common
{
    public static class Logging
    {
        /// <summary>
        /// format uses composite formatting, so literal braces must be doubled, and a stray brace
        /// or an index past args throws FormatException.
        /// </summary>
        public static void WriteDiagnostic(string format, params object[] args)
        {
            Console.WriteLine(format, args);
        }

        public static void WriteException(Exception exception)
        {
            Console.WriteLine(exception);
        }
    }
}
