/*
 * Sends inventory load data to the database through three stored procedures on the Database
 * inherited from BaseDAO. InsertarInventarioCarga maps one InventarioCarga onto named input
 * parameters. The delete and import methods send no parameters, so which rows they touch is
 * decided entirely inside their procedures. Each call builds and disposes its own command and
 * converts the scalar result to an int.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Data.Common;
using Microsoft.Practices.EnterpriseLibrary.Data;
using Caltavan.Inv.BE;
///
/// METODOS RELACIONADOS A LA TABLA InventarioCarga
/// 
namespace Caltavan.Inv.DAO
{
    public class InventarioCargaDAO:BaseDAO
    {
        /// <summary>
        /// Builds a fresh command with 23 input parameters read from objInventarioCarga at call
        /// time; the object is neither checked nor changed here.
        /// </summary>
        public int InsertarInventarioCarga(InventarioCarga objInventarioCarga)
        {
            using (DbCommand dbCommand=DataBase.GetStoredProcCommand("SP_INVENTARIO_CARGA"))
            {
                DataBase.AddInParameter(dbCommand, "@pIdArchivo", DbType.Int32, objInventarioCarga.IdArchivo);
                DataBase.AddInParameter(dbCommand, "@pNumeroUC", DbType.String, objInventarioCarga.NumeroUC);
                DataBase.AddInParameter(dbCommand, "@pUbicacion", DbType.String, objInventarioCarga.Ubicacion);
                DataBase.AddInParameter(dbCommand, "@pPrecintoActual", DbType.String, objInventarioCarga.PrecintoActual);
                DataBase.AddInParameter(dbCommand, "@pIdFondoDoc", DbType.Int32, objInventarioCarga.IdFondoDoc);
                DataBase.AddInParameter(dbCommand, "@pIdSeccion", DbType.Int32, objInventarioCarga.IdSeccion);
                DataBase.AddInParameter(dbCommand, "@pIdSubSeccion", DbType.Int32, objInventarioCarga.IdSubSeccion);
                DataBase.AddInParameter(dbCommand, "@pNumeroPaquetes", DbType.Int32, objInventarioCarga.NumeroPaquetes);
                DataBase.AddInParameter(dbCommand, "@pIdSerie", DbType.Int32, objInventarioCarga.IdSerie);
                DataBase.AddInParameter(dbCommand, "@pIdSubSerie", DbType.Int32, objInventarioCarga.IdSubSerie);
                DataBase.AddInParameter(dbCommand, "@pPiezaDoc", DbType.String, objInventarioCarga.PiezaDoc);
                DataBase.AddInParameter(dbCommand, "@pDescripcion", DbType.String, objInventarioCarga.Descripcion);
                DataBase.AddInParameter(dbCommand, "@pValor", DbType.String, objInventarioCarga.Valor);
                DataBase.AddInParameter(dbCommand, "@pNroRegistro", DbType.Int32, objInventarioCarga.NroRegistro);
                DataBase.AddInParameter(dbCommand, "@pNroFolios", DbType.Int32, objInventarioCarga.NroFolios);
                // Both extreme dates go out as Int32, unlike FechaCarga, which goes out as
                // DateTime, so these properties must hold integer-convertible values.
                DataBase.AddInParameter(dbCommand, "@pFechaExtrema_Inicio", DbType.Int32, objInventarioCarga.FechaExtrema_Inicio);
                DataBase.AddInParameter(dbCommand, "@pFechaExtrema_Fin", DbType.Int32, objInventarioCarga.FechaExtrema_Fin);
                DataBase.AddInParameter(dbCommand, "@pPeriodoRetencion", DbType.Int32, objInventarioCarga.PeriodoRetencion);
                DataBase.AddInParameter(dbCommand, "@pNivelArchivo", DbType.Int32, objInventarioCarga.NivelArchivo);
                DataBase.AddInParameter(dbCommand, "@pObservaciones", DbType.String, objInventarioCarga.Observaciones);
                DataBase.AddInParameter(dbCommand, "@pEstado", DbType.Int32, objInventarioCarga.Estado);
                DataBase.AddInParameter(dbCommand, "@pFechaCarga", DbType.DateTime, objInventarioCarga.FechaCarga);
                DataBase.AddInParameter(dbCommand, "@pIdUsuario", DbType.Int32, objInventarioCarga.IdUsuario);
                // ExecuteScalar returns only the first column of the first row. With no row it
                // yields null, and Convert.ToInt32 gives 0. A database NULL in that cell instead
                // makes the conversion throw.
                return Convert.ToInt32(DataBase.ExecuteScalar(dbCommand));
            }
        }
        /// <summary>
        /// Takes no arguments and adds no parameters, so a caller cannot narrow which rows
        /// SP_INVENTARIO_CARGA_DELETE affects; its result is converted as in the insert.
        /// </summary>
        public int EliminarInventarioCarga()
        {
            using (DbCommand dbCommand = DataBase.GetStoredProcCommand("SP_INVENTARIO_CARGA_DELETE"))
            {
                return Convert.ToInt32(DataBase.ExecuteScalar(dbCommand));
            }
        }
        /// <summary>
        /// Also runs without parameters; nothing here ties it to the insert or delete calls, so any
        /// order between them is left to the caller.
        /// </summary>
        public int ImportarInventarioCarga()
        {
            using (DbCommand dbCommand = DataBase.GetStoredProcCommand("SP_INVENTARIO_CARGA_IMPORT"))
            {
                return Convert.ToInt32(DataBase.ExecuteScalar(dbCommand));
            }
        }
    }
}
