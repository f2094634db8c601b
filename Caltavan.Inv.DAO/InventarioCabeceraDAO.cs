/*
 * Queries and maintains InventarioCabecera records through stored procedures run by DataBase. The
 * Consulta methods bind either the five search filters or a single IdUnidad, load the procedure's
 * output into a DataSet and return its first table, or null when no result set comes back. The
 * Listar methods run a reader instead and pass it to the private ReadListItems, which maps each
 * row into an InventarioCabecera with fixed defaults for NULL columns. Insert, update and delete
 * share SP_INVENTARIO_CABECERA, which tells them apart by @pTipo 1, 2 or 3. Each of them returns
 * the scalar the procedure selects, converted to int.
 */
using System;
using System.Collections.ObjectModel;
using System.Data;
using System.Data.Common;
using System.Data.SqlClient;
using Microsoft.Practices.EnterpriseLibrary.Data;

namespace Caltavan.Inv.DAO
{
    /// <summary>
    /// Every method builds and disposes its own command, and the class holds no fields, so nothing
    /// is carried from one call to the next.
    /// </summary>
    public class InventarioCabeceraDAO: BaseDAO
    {
        /// <summary>
        /// Runs SP_INVENTARIO_CABECERA_REPORT with NumeroUC as a string and the four ids as Int32.
        /// Which values mean "no filter" is decided by the procedure, not here.
        /// </summary>
        public DataTable ConsultaInventario(string NumeroUC, int IdFondoDoc, int IdSeccion, int IdSerie, int IdSubSerie)
        {
            DataSet dataSet = new DataSet();
            using (DbCommand dbCommand = DataBase.GetStoredProcCommand("SP_INVENTARIO_CABECERA_REPORT"))
            {
                DataBase.AddInParameter(dbCommand, "@pNumeroUC", DbType.String, NumeroUC);
                DataBase.AddInParameter(dbCommand, "@pIdFondoDoc", DbType.Int32, IdFondoDoc);
                DataBase.AddInParameter(dbCommand, "@pIdSeccion", DbType.Int32, IdSeccion);
                DataBase.AddInParameter(dbCommand, "@pIdSerie", DbType.Int32, IdSerie);
                DataBase.AddInParameter(dbCommand, "@pIdSubSerie", DbType.Int32, IdSubSerie);

                // The DataSet created above is replaced by the one ExecuteDataSet builds, which is
                // fully loaded before the command is disposed.
                dataSet = DataBase.ExecuteDataSet(dbCommand);
            }
            // When the procedure returns no result set, Tables.Count is 0 and the method returns
            // null, so callers must check for null. Any tables after the first are ignored.
            return dataSet.Tables.Count > 0 ? dataSet.Tables[0] : null;
        }

        /// <summary>
        /// Same filters and return shape as ConsultaInventario, but against
        /// SP_INVENTARIO_CABECERA_REPORT2. The two methods differ only in the procedure name, so a
        /// change to the filters has to be made in both.
        /// </summary>
        public DataTable ConsultaInventarioContenido(string NumeroUC, int IdFondoDoc, int IdSeccion, int IdSerie, int IdSubSerie)
        {
            DataSet dataSet = new DataSet();
            using (DbCommand dbCommand = DataBase.GetStoredProcCommand("SP_INVENTARIO_CABECERA_REPORT2"))
            {
                DataBase.AddInParameter(dbCommand, "@pNumeroUC", DbType.String, NumeroUC);
                DataBase.AddInParameter(dbCommand, "@pIdFondoDoc", DbType.Int32, IdFondoDoc);
                DataBase.AddInParameter(dbCommand, "@pIdSeccion", DbType.Int32, IdSeccion);
                DataBase.AddInParameter(dbCommand, "@pIdSerie", DbType.Int32, IdSerie);
                DataBase.AddInParameter(dbCommand, "@pIdSubSerie", DbType.Int32, IdSubSerie);

                dataSet = DataBase.ExecuteDataSet(dbCommand);
            }
            return dataSet.Tables.Count > 0 ? dataSet.Tables[0] : null;
        }

        /// <summary>
        /// Takes a single IdUnidad and runs SP_INVENTARIO_CABECERA_REPORT3. Like the other Consulta
        /// methods, it returns only the first table, or null.
        /// </summary>
        public DataTable ConsultaUC(int IdUnidad)
        {
            DataSet dataSet = new DataSet();
            using (DbCommand dbCommand = DataBase.GetStoredProcCommand("SP_INVENTARIO_CABECERA_REPORT3"))
            {
                DataBase.AddInParameter(dbCommand, "@pIdUnidad", DbType.Int32, IdUnidad);

                dataSet = DataBase.ExecuteDataSet(dbCommand);
            }
            return dataSet.Tables.Count > 0 ? dataSet.Tables[0] : null;
        }

        /// <summary>
        /// Runs SP_INVENTARIO_CABECERA_CODBAR for one IdUnidad. ConsultaUCCodigoBarrasList runs the
        /// _LIST procedure with the five search filters instead of an id.
        /// </summary>
        public DataTable ConsultaUCCodigoBarras(int IdUnidad)
        {
            DataSet dataSet = new DataSet();
            using (DbCommand dbCommand = DataBase.GetStoredProcCommand("SP_INVENTARIO_CABECERA_CODBAR"))
            {
                DataBase.AddInParameter(dbCommand, "@pIdUnidad", DbType.Int32, IdUnidad);

                dataSet = DataBase.ExecuteDataSet(dbCommand);
            }
            return dataSet.Tables.Count > 0 ? dataSet.Tables[0] : null;
        }

        /// <summary>
        /// Binds the same five filters, with the same types as ConsultaInventario, and returns the
        /// first table of SP_INVENTARIO_CABECERA_CODBAR_LIST, or null.
        /// </summary>
        public DataTable ConsultaUCCodigoBarrasList(string NumeroUC, int IdFondoDoc, int IdSeccion, int IdSerie, int IdSubSerie)
        {
            DataSet dataSet = new DataSet();
            using (DbCommand dbCommand = DataBase.GetStoredProcCommand("SP_INVENTARIO_CABECERA_CODBAR_LIST"))
            {
                DataBase.AddInParameter(dbCommand, "@pNumeroUC", DbType.String, NumeroUC);
                DataBase.AddInParameter(dbCommand, "@pIdFondoDoc", DbType.Int32, IdFondoDoc);
                DataBase.AddInParameter(dbCommand, "@pIdSeccion", DbType.Int32, IdSeccion);
                DataBase.AddInParameter(dbCommand, "@pIdSerie", DbType.Int32, IdSerie);
                DataBase.AddInParameter(dbCommand, "@pIdSubSerie", DbType.Int32, IdSubSerie);

                dataSet = DataBase.ExecuteDataSet(dbCommand);
            }
            return dataSet.Tables.Count > 0 ? dataSet.Tables[0] : null;
        }

        /// <summary>
        /// Unfiltered list. ListarInventarioCabeceraFilter and ListarInventarioCabeceraFilterMov
        /// use the same mapper, so each of their procedures must return every column ReadListItems
        /// reads.
        /// </summary>
        public Collection<Caltavan.Inv.BE.InventarioCabecera> ListarInventarioCabecera()
        {
            Collection<Caltavan.Inv.BE.InventarioCabecera> collection;
            using (DbCommand dbCommand = DataBase.GetStoredProcCommand("SP_INVENTARIO_CABECERA_LIST"))
            {
                using (IDataReader reader = DataBase.ExecuteReader(dbCommand))
                {
                    collection = ReadListItems(reader);
                }
            }
            return collection;
        }

        /// <summary>
        /// Returns typed objects rather than a DataTable for the same five filters the Consulta
        /// methods take. The rows go through ReadListItems, so SP_INVENTARIO_CABECERA_FILTER must
        /// return the full column set.
        /// </summary>
        public Collection<Caltavan.Inv.BE.InventarioCabecera> ListarInventarioCabeceraFilter(string NumeroUC, int IdFondoDoc, int IdSeccion, int IdSerie, int IdSubSerie)
        {
            Collection<Caltavan.Inv.BE.InventarioCabecera> collection;
            using (DbCommand dbCommand = DataBase.GetStoredProcCommand("SP_INVENTARIO_CABECERA_FILTER"))
            {
                DataBase.AddInParameter(dbCommand, "@pNumeroUC", DbType.String, NumeroUC);
                DataBase.AddInParameter(dbCommand, "@pIdFondoDoc", DbType.String, IdFondoDoc);
                DataBase.AddInParameter(dbCommand, "@pIdSeccion", DbType.String, IdSeccion);
                DataBase.AddInParameter(dbCommand, "@pIdSerie", DbType.String, IdSerie);
                DataBase.AddInParameter(dbCommand, "@pIdSubSerie", DbType.String, IdSubSerie);
                using (IDataReader reader = DataBase.ExecuteReader(dbCommand))
                {
                    collection = ReadListItems(reader);
                }
            }
            return collection;
        }

        /// <summary>
        /// Adds the barcode, PiezaDoc and NroRegistro to the five filters. NroRegistro is the only
        /// parameter in this method bound as Int32.
        /// </summary>
        public Collection<Caltavan.Inv.BE.InventarioCabecera> ListarInventarioCabeceraFilterMov(string NumeroUC, string CodigoBarras, int IdFondoDoc, int IdSeccion, int IdSerie, int IdSubSerie, string PiezaDoc, int NroRegistro)
        {
            Collection<Caltavan.Inv.BE.InventarioCabecera> collection;
            using (DbCommand dbCommand = DataBase.GetStoredProcCommand("SP_INVENTARIO_CABECERA_FILTER_MOV"))
            {
                DataBase.AddInParameter(dbCommand, "@pNumeroUC", DbType.String, NumeroUC);
                DataBase.AddInParameter(dbCommand, "@pCodigoBarras", DbType.String, CodigoBarras);
                DataBase.AddInParameter(dbCommand, "@pIdFondoDoc", DbType.String, IdFondoDoc);
                DataBase.AddInParameter(dbCommand, "@pIdSeccion", DbType.String, IdSeccion);
                DataBase.AddInParameter(dbCommand, "@pIdSerie", DbType.String, IdSerie);
                DataBase.AddInParameter(dbCommand, "@pIdSubSerie", DbType.String, IdSubSerie);
                DataBase.AddInParameter(dbCommand, "@pPiezaDoc", DbType.String, PiezaDoc);
                DataBase.AddInParameter(dbCommand, "@pNroRegistro", DbType.Int32, NroRegistro);
                using (IDataReader reader = DataBase.ExecuteReader(dbCommand))
                {
                    collection = ReadListItems(reader);
                }
            }
            return collection;
        }

        /// <summary>
        /// Maps each reader row to an InventarioCabecera. Every procedure that feeds this method
        /// must return all twenty-one columns it reads by name.
        /// </summary>
        private Collection<Caltavan.Inv.BE.InventarioCabecera> ReadListItems(IDataReader reader)
        {
            Collection<Caltavan.Inv.BE.InventarioCabecera> collection = new Collection<Caltavan.Inv.BE.InventarioCabecera>();
            while (reader.Read())
            {
                // NULLs become 0 for ids and NumeroPaquetes, String.Empty for text, false for
                // Estado and DateTime.MinValue for dates. For example, a row with NULL
                // FechaModifica and NULL UsuarioModifica yields DateTime.MinValue and "". Ids and
                // dates pass through Convert, which accepts any convertible type. Text columns use
                // a direct (string) cast and Estado a (bool) cast, so those must arrive exactly as
                // string and boolean values.
                Caltavan.Inv.BE.InventarioCabecera item = new Caltavan.Inv.BE.InventarioCabecera
                {
                    IdUnidad = Convert.IsDBNull(reader["IdUnidad"]) ? 0 : Convert.ToInt32(reader["IdUnidad"]),
                    IdArchivo = Convert.IsDBNull(reader["IdArchivo"]) ? 0 : Convert.ToInt32(reader["IdArchivo"]),
                    Archivo = Convert.IsDBNull(reader["Archivo"]) ? String.Empty : (string)reader["Archivo"],
                    NumeroUC = Convert.IsDBNull(reader["NumeroUC"]) ? String.Empty : (string)reader["NumeroUC"],
                    Ubicacion = Convert.IsDBNull(reader["Ubicacion"]) ? String.Empty : (string)reader["Ubicacion"],
                    PrecintoActual = Convert.IsDBNull(reader["PrecintoActual"]) ? String.Empty : (string)reader["PrecintoActual"],
                    IdFondoDoc = Convert.IsDBNull(reader["IdFondoDoc"]) ? 0 : Convert.ToInt32(reader["IdFondoDoc"]),
                    FondoDoc = Convert.IsDBNull(reader["FondoDoc"]) ? String.Empty : (string)reader["FondoDoc"],
                    IdSeccion = Convert.IsDBNull(reader["IdSeccion"]) ? 0 : Convert.ToInt32(reader["IdSeccion"]),
                    Seccion = Convert.IsDBNull(reader["Seccion"]) ? String.Empty : (string)reader["Seccion"],
                    IdSubSeccion = Convert.IsDBNull(reader["IdSubSeccion"]) ? 0 : Convert.ToInt32(reader["IdSubSeccion"]),
                    SubSeccion = Convert.IsDBNull(reader["SubSeccion"]) ? String.Empty : (string)reader["SubSeccion"],
                    NumeroPaquetes = Convert.IsDBNull(reader["NumeroPaquetes"]) ? 0 : Convert.ToInt32(reader["NumeroPaquetes"]),
                    CodigoBarra = Convert.IsDBNull(reader["CodigoBarra"]) ? String.Empty : (string)reader["CodigoBarra"],
                    Estado = Convert.IsDBNull(reader["Estado"]) ? false : (bool)reader["Estado"],
                    FechaCrea = Convert.IsDBNull(reader["FechaCrea"]) ? DateTime.MinValue : Convert.ToDateTime(reader["FechaCrea"]),
                    IdUsuarioCrea = Convert.IsDBNull(reader["IdUsuarioCrea"]) ? 0 : Convert.ToInt32(reader["IdUsuarioCrea"]),
                    UsuarioCrea = Convert.IsDBNull(reader["UsuarioCrea"]) ? String.Empty : (string)reader["UsuarioCrea"],
                    FechaModifica = Convert.IsDBNull(reader["FechaModifica"]) ? DateTime.MinValue : Convert.ToDateTime(reader["FechaModifica"]),
                    IdUsuarioModifica = Convert.IsDBNull(reader["IdUsuarioModifica"]) ? 0 : Convert.ToInt32(reader["IdUsuarioModifica"]),
                    UsuarioModifica = Convert.IsDBNull(reader["UsuarioModifica"]) ? String.Empty : (string)reader["UsuarioModifica"]
                };
                // Items keep the procedure's row order. A result with no rows gives an empty
                // collection.
                collection.Add(item);
            }
            return collection;
        }

        public int InsertarInventarioCabecera(Caltavan.Inv.BE.InventarioCabecera objInventarioCabecera)
        {
            using (DbCommand dbCommand = DataBase.GetStoredProcCommand("SP_INVENTARIO_CABECERA"))
            {
                DataBase.AddInParameter(dbCommand, "@pTipo", DbType.Int32, 1);
                DataBase.AddInParameter(dbCommand, "@pIdUnidad", DbType.Int32, objInventarioCabecera.IdUnidad);
                DataBase.AddInParameter(dbCommand, "@pIdArchivo", DbType.Int32, objInventarioCabecera.IdArchivo);
                DataBase.AddInParameter(dbCommand, "@pNumeroUC", DbType.String, objInventarioCabecera.NumeroUC);
                DataBase.AddInParameter(dbCommand, "@pUbicacion", DbType.String, objInventarioCabecera.Ubicacion);
                DataBase.AddInParameter(dbCommand, "@pPrecintoActual", DbType.String, objInventarioCabecera.PrecintoActual);
                DataBase.AddInParameter(dbCommand, "@pIdFondoDoc", DbType.Int32, objInventarioCabecera.IdFondoDoc);
                DataBase.AddInParameter(dbCommand, "@pIdSeccion", DbType.Int32, objInventarioCabecera.IdSeccion);
                DataBase.AddInParameter(dbCommand, "@pIdSubSeccion", DbType.Int32, objInventarioCabecera.IdSubSeccion);
                DataBase.AddInParameter(dbCommand, "@pNumeroPaquetes", DbType.Int32, objInventarioCabecera.NumeroPaquetes);
                DataBase.AddInParameter(dbCommand, "@pCodigoBarra", DbType.String, objInventarioCabecera.CodigoBarra);
                DataBase.AddInParameter(dbCommand, "@pEstado", DbType.Boolean, objInventarioCabecera.Estado);
                DataBase.AddInParameter(dbCommand, "@pFechaCrea", DbType.DateTime, objInventarioCabecera.FechaCrea);
                DataBase.AddInParameter(dbCommand, "@pIdUsuarioCrea", DbType.Int32, objInventarioCabecera.IdUsuarioCrea);
                DataBase.AddInParameter(dbCommand, "@pFechaModifica", DbType.DateTime, objInventarioCabecera.FechaModifica);
                DataBase.AddInParameter(dbCommand, "@pIdUsuarioModifica", DbType.Int32, objInventarioCabecera.IdUsuarioModifica);
                // Returns the first column of the first row the procedure selects, converted to
                // int; no row gives 0. What that number means is set by the procedure.
                return Convert.ToInt32(DataBase.ExecuteScalar(dbCommand));
            }
        }

        public int ActualizarInventarioCabecera(Caltavan.Inv.BE.InventarioCabecera objInventarioCabecera)
        {
            using (DbCommand dbCommand = DataBase.GetStoredProcCommand("SP_INVENTARIO_CABECERA"))
            {
                DataBase.AddInParameter(dbCommand, "@pTipo", DbType.Int32, 2);
                DataBase.AddInParameter(dbCommand, "@pIdUnidad", DbType.Int32, objInventarioCabecera.IdUnidad);
                DataBase.AddInParameter(dbCommand, "@pIdArchivo", DbType.Int32, objInventarioCabecera.IdArchivo);
                DataBase.AddInParameter(dbCommand, "@pNumeroUC", DbType.String, objInventarioCabecera.NumeroUC);
                DataBase.AddInParameter(dbCommand, "@pUbicacion", DbType.String, objInventarioCabecera.Ubicacion);
                DataBase.AddInParameter(dbCommand, "@pPrecintoActual", DbType.String, objInventarioCabecera.PrecintoActual);
                DataBase.AddInParameter(dbCommand, "@pIdFondoDoc", DbType.Int32, objInventarioCabecera.IdFondoDoc);
                DataBase.AddInParameter(dbCommand, "@pIdSeccion", DbType.Int32, objInventarioCabecera.IdSeccion);
                DataBase.AddInParameter(dbCommand, "@pIdSubSeccion", DbType.Int32, objInventarioCabecera.IdSubSeccion);
                DataBase.AddInParameter(dbCommand, "@pNumeroPaquetes", DbType.Int32, objInventarioCabecera.NumeroPaquetes);
                DataBase.AddInParameter(dbCommand, "@pCodigoBarra", DbType.String, objInventarioCabecera.CodigoBarra);
                DataBase.AddInParameter(dbCommand, "@pEstado", DbType.Boolean, objInventarioCabecera.Estado);
                DataBase.AddInParameter(dbCommand, "@pFechaCrea", DbType.DateTime, objInventarioCabecera.FechaCrea);
                DataBase.AddInParameter(dbCommand, "@pIdUsuarioCrea", DbType.Int32, objInventarioCabecera.IdUsuarioCrea);
                DataBase.AddInParameter(dbCommand, "@pFechaModifica", DbType.DateTime, objInventarioCabecera.FechaModifica);
                DataBase.AddInParameter(dbCommand, "@pIdUsuarioModifica", DbType.Int32, objInventarioCabecera.IdUsuarioModifica);
                return Convert.ToInt32(DataBase.ExecuteScalar(dbCommand));
            }
        }

        public int EliminarInventarioCabecera(int IdUnidad)
        {
            using (DbCommand dbCommand = DataBase.GetStoredProcCommand("SP_INVENTARIO_CABECERA"))
            {
                DataBase.AddInParameter(dbCommand, "@pTipo", DbType.Int32, 3);
                DataBase.AddInParameter(dbCommand, "@pIdUnidad", DbType.Int32, IdUnidad);

                // Every other parameter is filled with 0, an empty string, false or
                // DateTime.Today, so the call carries the same parameter list as insert and
                // update.
                DataBase.AddInParameter(dbCommand, "@pIdArchivo", DbType.Int32, 0);
                DataBase.AddInParameter(dbCommand, "@pNumeroUC", DbType.String, "");
                DataBase.AddInParameter(dbCommand, "@pUbicacion", DbType.String, "");
                DataBase.AddInParameter(dbCommand, "@pPrecintoActual", DbType.String, "");
                DataBase.AddInParameter(dbCommand, "@pIdFondoDoc", DbType.Int32, 0);
                DataBase.AddInParameter(dbCommand, "@pIdSeccion", DbType.Int32, 0);
                DataBase.AddInParameter(dbCommand, "@pIdSubSeccion", DbType.Int32, 0);
                DataBase.AddInParameter(dbCommand, "@pNumeroPaquetes", DbType.Int32, 0);
                DataBase.AddInParameter(dbCommand, "@pCodigoBarra", DbType.String, "");
                DataBase.AddInParameter(dbCommand, "@pEstado", DbType.Boolean, false);
                DataBase.AddInParameter(dbCommand, "@pFechaCrea", DbType.DateTime, DateTime.Today);
                DataBase.AddInParameter(dbCommand, "@pIdUsuarioCrea", DbType.Int32, 0);
                DataBase.AddInParameter(dbCommand, "@pFechaModifica", DbType.DateTime, DateTime.Today);
                DataBase.AddInParameter(dbCommand, "@pIdUsuarioModifica", DbType.Int32, 0);

                // Same scalar handling as insert and update: the first column of the first row as
                // an int, or 0 when no row comes back.
                return Convert.ToInt32(DataBase.ExecuteScalar(dbCommand));
            }
        }
    }
}
