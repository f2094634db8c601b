// Part of the stand-in for System.Data.OracleClient: the SQL functions TramiteDAO's SQL calls, which the
// workflow system's Oracle database provides (to_number, to_date and its WFf_ functions), registered on each
// SQLite connection and computed from their arguments and the workflow tables of workflow.sql.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text.RegularExpressions;
using Microsoft.Data.Sqlite;

namespace System.Data.OracleClient
{
    internal static class WorkflowFunctions
    {
        /// <summary>
        /// How the workflow tables hold a date.
        /// </summary>
        private const string FormatoFecha = "yyyy-MM-dd HH:mm:ss";

        internal static void Register(SqliteConnection connection)
        {
            connection.CreateFunction<object, object>("to_number", ToNumber, true);
            connection.CreateFunction<string, string, string>("to_date", ToDate, true);
            connection.CreateFunction<string, object, object, object, object, string>("WFf_RetornaFechaFinal",
                (fecha, medida, tiempo, proceso, transaccion) => FechaFinal(connection, fecha, medida, tiempo));
            connection.CreateFunction<string, object, object, object, object, string>("WFf_RetornaEstadoAtencion",
                (fecha, medida, tiempo, proceso, transaccion) => EstadoAtencion(FechaFinal(connection, fecha, medida, tiempo)));
            connection.CreateFunction<object, object, string>("WFf_TraerRutaDocumento",
                (transaccion, organizacion) => RutaDocumento(connection, transaccion));
            connection.CreateFunction<object, object, object, object, object>("WFf_retornavalorcampoId",
                (transaccion, organizacion, formulario, campo) => Campo(connection, "VALOR", transaccion, organizacion, formulario, campo));
            connection.CreateFunction<object, object, object, object, object>("WFf_retornadescripcioncampoId",
                (transaccion, organizacion, formulario, campo) => Campo(connection, "DESCRIPCION", transaccion, organizacion, formulario, campo));
            connection.CreateFunction<object, string>("WFf_retornarfechawf", FechaWorkflow, true);
            connection.CreateFunction<object, object, object, object, object, string>("WFf_retornarfechafin",
                (transaccion, organizacion, formulario, proceso, campo) => FechaFin(connection, transaccion, organizacion, formulario, proceso, campo));
        }

        /// <summary>
        /// A number from its text; NULL or an empty text gives NULL.
        /// </summary>
        private static object ToNumber(object valor)
        {
            if (valor == null || valor is DBNull || valor is long || valor is double) return valor;
            string texto = Convert.ToString(valor, CultureInfo.InvariantCulture).Trim();
            if (texto.Length == 0) return null;
            long entero;
            if (long.TryParse(texto, NumberStyles.Integer, CultureInfo.InvariantCulture, out entero)) return entero;
            return double.Parse(texto, CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// A date from its text and an Oracle format (dd, mm, yyyy, hh24, hh, mi, ss).
        /// </summary>
        private static string ToDate(string texto, string formato)
        {
            if (texto == null) return null;
            string formatoNet = Regex.Replace(formato, "yyyy|hh24|hh|mi|mm|dd|ss", m =>
            {
                switch (m.Value.ToLowerInvariant())
                {
                    case "yyyy": return "yyyy";
                    case "hh24": return "HH";
                    case "hh": return "hh";
                    case "mi": return "mm";
                    case "mm": return "MM";
                    case "dd": return "dd";
                    default: return "ss";
                }
            }, RegexOptions.IgnoreCase);
            return DateTime.ParseExact(texto, formatoNet, CultureInfo.InvariantCulture).ToString(FormatoFecha, CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// The due date: the start date plus the time in the measure (WF_ESTADOAPLICACION 'MedidaTiempo':
        /// minutes, hours, days, weeks or months, by its description). NULL when either is missing.
        /// </summary>
        private static string FechaFinal(SqliteConnection connection, string fecha, object medida, object tiempo)
        {
            if (fecha == null || medida == null || tiempo == null || medida is DBNull || tiempo is DBNull) return null;
            string unidad = Convert.ToString(Scalar(connection,
                "SELECT DESCRIPCION FROM WF_ESTADOAPLICACION WHERE ESTADOAPLICACION = 'MedidaTiempo' AND VALOR = $p0", medida));
            DateTime inicio = DateTime.ParseExact(fecha, FormatoFecha, CultureInfo.InvariantCulture);
            int cantidad = Convert.ToInt32(tiempo, CultureInfo.InvariantCulture);
            unidad = unidad.ToLowerInvariant().Replace('í', 'i');
            DateTime fin;
            if (unidad.StartsWith("min")) fin = inicio.AddMinutes(cantidad);
            else if (unidad.StartsWith("hora")) fin = inicio.AddHours(cantidad);
            else if (unidad.StartsWith("dia")) fin = inicio.AddDays(cantidad);
            else if (unidad.StartsWith("semana")) fin = inicio.AddDays(7 * cantidad);
            else if (unidad.StartsWith("mes")) fin = inicio.AddMonths(cantidad);
            else return null;
            return fin.ToString(FormatoFecha, CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Whether the due date has passed.
        /// </summary>
        private static string EstadoAtencion(string fechaFinal)
        {
            if (fechaFinal == null) return null;
            return DateTime.ParseExact(fechaFinal, FormatoFecha, CultureInfo.InvariantCulture) < DateTime.Now ? "VENCIDO" : "EN PLAZO";
        }

        /// <summary>
        /// The paths of the documents attached to a transaction, separated by "; ".
        /// </summary>
        private static string RutaDocumento(SqliteConnection connection, object transaccion)
        {
            List<string> rutas = new List<string>();
            using (SqliteCommand command = Command(connection,
                "SELECT SGA.RUTAALMACEN || WFRDA.URL FROM WF_REGISTRODOCUMENTOASOCIADO WFRDA INNER JOIN SG_ALMACENDOCUMENTO SGA " +
                "ON SGA.IDALMACENDOCUMENTO = WFRDA.IDALMACENDOCUMENTO WHERE WFRDA.IDTRANSACCION = $p0 ORDER BY WFRDA.FECHACREACION", transaccion))
            using (SqliteDataReader reader = command.ExecuteReader())
            {
                while (reader.Read()) rutas.Add(reader.GetString(0));
            }
            return rutas.Count == 0 ? null : string.Join("; ", rutas);
        }

        /// <summary>
        /// The value or the description of a form field of a transaction.
        /// </summary>
        private static object Campo(SqliteConnection connection, string columna, object transaccion, object organizacion, object formulario, object campo)
        {
            return Scalar(connection, "SELECT " + columna + " FROM WF_REGISTROFORMULARIOCAMPO WHERE IDTRANSACCION = $p0 AND IDORGANIZACION = $p1 " +
                "AND IDFORMULARIO = $p2 AND IDCAMPO = $p3", transaccion, organizacion, formulario, campo);
        }

        /// <summary>
        /// A date a form field holds as dd/mm/yyyy text; NULL when it holds none.
        /// </summary>
        private static string FechaWorkflow(object valor)
        {
            DateTime fecha;
            if (valor == null || !DateTime.TryParseExact(Convert.ToString(valor, CultureInfo.InvariantCulture), new[] { "dd/MM/yyyy", "dd/MM/yyyy HH:mm:ss" },
                CultureInfo.InvariantCulture, DateTimeStyles.None, out fecha)) return null;
            return fecha.ToString(FormatoFecha, CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// The due date counted from the start date in a form field, with the time of the transaction's
        /// current step in that process.
        /// </summary>
        private static string FechaFin(SqliteConnection connection, object transaccion, object organizacion, object formulario, object proceso, object campo)
        {
            string inicio = FechaWorkflow(Campo(connection, "VALOR", transaccion, organizacion, formulario, campo));
            using (SqliteCommand command = Command(connection, "SELECT IDMEDIDADESTINO, TIEMPODESTINO FROM WF_REGISTROSEGUIMIENTO WHERE IDTRANSACCION = $p0 " +
                "AND IDORGANIZACION = $p1 AND IDPROCESODESTINO = $p2 AND FLAGACTUAL = 'S'", transaccion, organizacion, proceso))
            using (SqliteDataReader reader = command.ExecuteReader())
            {
                return reader.Read() ? FechaFinal(connection, inicio, reader.GetValue(0), reader.GetValue(1)) : null;
            }
        }

        private static SqliteCommand Command(SqliteConnection connection, string sql, params object[] values)
        {
            SqliteCommand command = new SqliteCommand(sql, connection);
            for (int i = 0; i < values.Length; i++) command.Parameters.AddWithValue("$p" + i, values[i] ?? DBNull.Value);
            return command;
        }

        private static object Scalar(SqliteConnection connection, string sql, params object[] values)
        {
            using (SqliteCommand command = Command(connection, sql, values))
            {
                object valor = command.ExecuteScalar();
                return valor is DBNull ? null : valor;
            }
        }
    }
}
