/*
 * Reads and writes inventory detail rows through stored procedures, using the Enterprise Library
 * database object that the base class exposes as DataBase. Listing runs one procedure and maps
 * each result row to an InventarioDetalle through ReadListItems. Insert, update and delete all
 * call the same second procedure with the same parameter list and choose the operation through
 * @pTipo (1, 2 or 3). Each method makes and disposes its own command, so no state is kept between
 * calls.
 */
using System;
using Microsoft.Practices.EnterpriseLibrary.Data;
using System.Data;
using System.Collections.ObjectModel;
using Caltavan.Inv.BE;
using System.Data.Common;

namespace Caltavan.Inv.DAO
{
   public class InventarioDetalleDAO : BaseDAO
    {
       #region "Lista"

       /// <summary>
       /// Returns every row that the list procedure yields, in reader order. If there are no rows,
       /// the result is an empty collection, not null.
       /// </summary>
       public Collection<InventarioDetalle> ListarInventarioDetalle()
       {
           Collection<InventarioDetalle> lstInventarioDetalle;
           // The reader is disposed inside the command's using block, so it is closed before the
           // command that produced it.
           using (DbCommand cmd = DataBase.GetStoredProcCommand("SP_INVENTARIO_DETALLE_LIST"))
           {
               using (IDataReader reader = DataBase.ExecuteReader(cmd))
               {
                   lstInventarioDetalle = ReadListItems(reader);
               }
           }
           return lstInventarioDetalle;
       }

       

       /// <summary>
       /// Reads the reader forward until Read returns false and builds one new entity per row.
       /// Every column below is looked up by name, so the procedure's result must include each of
       /// these columns.
       /// </summary>
       private Collection<InventarioDetalle> ReadListItems(IDataReader reader)
       {
           Collection<InventarioDetalle> lstInventarioDetalle = new Collection<InventarioDetalle>();
           while (reader.Read())
           {
               InventarioDetalle objInventarioDetalle = new InventarioDetalle();
               // A database NULL becomes 0 for numeric fields and an empty string for text fields.
               // For example, a NULL NroFolios is read as 0. Saving that entity back through the
               // update method then sends 0, not NULL.
               objInventarioDetalle.IdContenido = (Convert.IsDBNull(reader["IdContenido"]) ? 0 : Convert.ToInt32(reader["IdContenido"]));
               objInventarioDetalle.IdUnidad = (Convert.IsDBNull(reader["IdUnidad"]) ? 0 : Convert.ToInt32(reader["IdUnidad"]));
               objInventarioDetalle.IdSerie = (Convert.IsDBNull(reader["IdSerie"]) ? 0 : Convert.ToInt32(reader["IdSerie"]));
               // The text fields use a direct (string) cast rather than Convert. The column
               // therefore has to come back as a string type, or the cast throws at runtime.
               objInventarioDetalle.Serie = (Convert.IsDBNull(reader["Serie"]) ? string.Empty : (string)reader["Serie"]);
               objInventarioDetalle.IdSubSerie = (Convert.IsDBNull(reader["IdSubSerie"]) ? 0 : Convert.ToInt32(reader["IdSubSerie"]));
               objInventarioDetalle.SubSerie = (Convert.IsDBNull(reader["SubSerie"]) ? string.Empty : (string)reader["SubSerie"]);
               objInventarioDetalle.Descripcion = (Convert.IsDBNull(reader["Descripcion"]) ? string.Empty : (string)reader["Descripcion"]);
               objInventarioDetalle.Valor = (Convert.IsDBNull(reader["Valor"]) ? string.Empty : (string)reader["Valor"]);
               // StrValor, StrNivelArchivo and StrEstado are only read here. Insert and update
               // never send them, so changing them on an entity has no effect on the database.
               objInventarioDetalle.StrValor = (Convert.IsDBNull(reader["StrValor"]) ? string.Empty : (string)reader["StrValor"]);
               objInventarioDetalle.NroRegistro = (Convert.IsDBNull(reader["NroRegistro"]) ? 0 : Convert.ToInt32(reader["NroRegistro"]));
               objInventarioDetalle.NroFolios = (Convert.IsDBNull(reader["NroFolios"]) ? 0 : Convert.ToInt32(reader["NroFolios"]));
               // The date bounds are read as integers through Convert.ToInt32, matching the Int32
               // parameters used when writing them.
               objInventarioDetalle.FechaExtrema_Inicio = (Convert.IsDBNull(reader["FechaExtrema_Inicio"]) ? 0 : Convert.ToInt32(reader["FechaExtrema_Inicio"]));
               objInventarioDetalle.FechaExtrema_Fin = (Convert.IsDBNull(reader["FechaExtrema_Fin"]) ? 0 : Convert.ToInt32(reader["FechaExtrema_Fin"]));
               objInventarioDetalle.PeriodoRetencion = (Convert.IsDBNull(reader["PeriodoRetencion"]) ? 0 : Convert.ToInt32(reader["PeriodoRetencion"]));
               objInventarioDetalle.NivelArchivo = (Convert.IsDBNull(reader["NivelArchivo"]) ? 0 : Convert.ToInt32(reader["NivelArchivo"]));
               objInventarioDetalle.StrNivelArchivo = (Convert.IsDBNull(reader["StrNivelArchivo"]) ? string.Empty : (string)reader["StrNivelArchivo"]);
               objInventarioDetalle.Observaciones = (Convert.IsDBNull(reader["Observaciones"]) ? string.Empty : (string)reader["Observaciones"]);
               objInventarioDetalle.Estado = (Convert.IsDBNull(reader["Estado"]) ? 0 : Convert.ToInt32(reader["Estado"]));
               objInventarioDetalle.StrEstado = (Convert.IsDBNull(reader["StrEstado"]) ? string.Empty : (string)reader["StrEstado"]);
               objInventarioDetalle.PiezaDoc = (Convert.IsDBNull(reader["PiezaDoc"]) ? string.Empty : (string)reader["PiezaDoc"]);
               lstInventarioDetalle.Add(objInventarioDetalle);
           }
           return lstInventarioDetalle;

       }


       #endregion

       #region "Insertar"

       public int InsertarInventarioDetalle(InventarioDetalle objInventarioDetalle)
       {
           using (DbCommand cmd = DataBase.GetStoredProcCommand("SP_INVENTARIO_DETALLE"))
           {
               // @pTipo selects the branch of the shared procedure: 1 here, 2 in the update method
               // and 3 in the delete method. These three values must stay in step with the
               // procedure.
               DataBase.AddInParameter(cmd, "@pTipo", DbType.Int32, 1);               
               // IdContenido is sent on insert as well, with whatever value the caller set. A
               // newly built entity carries 0 unless it was assigned.
               DataBase.AddInParameter(cmd, "@pIdContenido", DbType.Int32, objInventarioDetalle.IdContenido);
               DataBase.AddInParameter(cmd, "@pIdUnidad", DbType.Int32, objInventarioDetalle.IdUnidad);
               DataBase.AddInParameter(cmd, "@pIdSerie", DbType.Int32, objInventarioDetalle.IdSerie);
               DataBase.AddInParameter(cmd, "@pIdSubSerie", DbType.Int32, objInventarioDetalle.IdSubSerie);
               DataBase.AddInParameter(cmd, "@pDescripcion", DbType.String, objInventarioDetalle.Descripcion);               
               DataBase.AddInParameter(cmd, "@pValor", DbType.String, objInventarioDetalle.Valor);
               DataBase.AddInParameter(cmd, "@pNroRegistro", DbType.Int32, objInventarioDetalle.NroRegistro);
               DataBase.AddInParameter(cmd, "@pNroFolios", DbType.Int32, objInventarioDetalle.NroFolios);
               DataBase.AddInParameter(cmd, "@pFechaExtrema_Inicio", DbType.Int32, objInventarioDetalle.FechaExtrema_Inicio);
               DataBase.AddInParameter(cmd, "@pFechaExtrema_Fin", DbType.Int32, objInventarioDetalle.FechaExtrema_Fin);
               DataBase.AddInParameter(cmd, "@pPeriodoRetencion", DbType.Int32, objInventarioDetalle.PeriodoRetencion);
               DataBase.AddInParameter(cmd, "@pNivelArchivo", DbType.Int32, objInventarioDetalle.NivelArchivo);
               DataBase.AddInParameter(cmd, "@pObservaciones", DbType.String, objInventarioDetalle.Observaciones);
               DataBase.AddInParameter(cmd, "@pEstado", DbType.Int32, objInventarioDetalle.Estado);
               DataBase.AddInParameter(cmd, "@pPiezaDoc", DbType.String, objInventarioDetalle.PiezaDoc);
              
               // Convert.ToInt32 turns a null scalar (no rows returned) into 0. A DBNull scalar
               // makes it throw InvalidCastException.
               return Convert.ToInt32(DataBase.ExecuteScalar(cmd));
           }
       }


       #endregion       

       #region "Actualizar"

       public int ActualizarInventarioDetalle(InventarioDetalle objInventarioDetalle)
       {
           using (DbCommand cmd = DataBase.GetStoredProcCommand("SP_INVENTARIO_DETALLE"))
           {
               // Every field is sent, not only the changed ones. An entity that was only partly
               // filled in will write its defaults (0 or null strings) over the stored values.
               DataBase.AddInParameter(cmd, "@pTipo", DbType.Int32, 2);
               DataBase.AddInParameter(cmd, "@pIdContenido", DbType.Int32, objInventarioDetalle.IdContenido);
               DataBase.AddInParameter(cmd, "@pIdUnidad", DbType.Int32, objInventarioDetalle.IdUnidad);
               DataBase.AddInParameter(cmd, "@pIdSerie", DbType.Int32, objInventarioDetalle.IdSerie);
               DataBase.AddInParameter(cmd, "@pIdSubSerie", DbType.Int32, objInventarioDetalle.IdSubSerie);
               DataBase.AddInParameter(cmd, "@pDescripcion", DbType.String, objInventarioDetalle.Descripcion);
               DataBase.AddInParameter(cmd, "@pValor", DbType.String, objInventarioDetalle.Valor);
               DataBase.AddInParameter(cmd, "@pNroRegistro", DbType.Int32, objInventarioDetalle.NroRegistro);
               DataBase.AddInParameter(cmd, "@pNroFolios", DbType.Int32, objInventarioDetalle.NroFolios);
               DataBase.AddInParameter(cmd, "@pFechaExtrema_Inicio", DbType.Int32, objInventarioDetalle.FechaExtrema_Inicio);
               DataBase.AddInParameter(cmd, "@pFechaExtrema_Fin", DbType.Int32, objInventarioDetalle.FechaExtrema_Fin);
               DataBase.AddInParameter(cmd, "@pPeriodoRetencion", DbType.Int32, objInventarioDetalle.PeriodoRetencion);
               DataBase.AddInParameter(cmd, "@pNivelArchivo", DbType.Int32, objInventarioDetalle.NivelArchivo);
               DataBase.AddInParameter(cmd, "@pObservaciones", DbType.String, objInventarioDetalle.Observaciones);
               DataBase.AddInParameter(cmd, "@pEstado", DbType.Int32, objInventarioDetalle.Estado);
               DataBase.AddInParameter(cmd, "@pPiezaDoc", DbType.String, objInventarioDetalle.PiezaDoc);
               

               // The scalar is converted the same way as in the insert method: no rows gives 0,
               // and a DBNull result throws.
               return Convert.ToInt32(DataBase.ExecuteScalar(cmd));
           }
       }


       #endregion

       #region "Eliminar"

       /// <summary>
       /// Takes only the key. Every other parameter is filled with 0 or an empty string so that the
       /// shared procedure receives the same parameter set as in insert and update.
       /// </summary>
       public int EliminarInventarioDetalle(int IdContenido)
       {
           using (DbCommand cmd = DataBase.GetStoredProcCommand("SP_INVENTARIO_DETALLE"))
           {
               // @pTipo = 3 selects the delete branch. Only @pIdContenido carries a real value in
               // this call.
               DataBase.AddInParameter(cmd, "@pTipo", DbType.Int32, 3);
               DataBase.AddInParameter(cmd, "@pIdContenido", DbType.Int32, IdContenido);
               DataBase.AddInParameter(cmd, "@pIdUnidad", DbType.Int32, 0);
               DataBase.AddInParameter(cmd, "@pIdSerie", DbType.Int32, 0);
               DataBase.AddInParameter(cmd, "@pIdSubSerie", DbType.Int32, 0);
               DataBase.AddInParameter(cmd, "@pDescripcion", DbType.String, "");
               DataBase.AddInParameter(cmd, "@pValor", DbType.String, "");
               DataBase.AddInParameter(cmd, "@pNroRegistro", DbType.Int32, 0);
               DataBase.AddInParameter(cmd, "@pNroFolios", DbType.Int32, 0);
               DataBase.AddInParameter(cmd, "@pFechaExtrema_Inicio", DbType.Int32, 0);
               DataBase.AddInParameter(cmd, "@pFechaExtrema_Fin", DbType.Int32, 0);
               DataBase.AddInParameter(cmd, "@pPeriodoRetencion", DbType.Int32, 0);
               DataBase.AddInParameter(cmd, "@pNivelArchivo", DbType.Int32, 0);
               DataBase.AddInParameter(cmd, "@pObservaciones", DbType.String, "");
               DataBase.AddInParameter(cmd, "@pEstado", DbType.Int32, 0);
               DataBase.AddInParameter(cmd, "@pPiezaDoc", DbType.String, "");
               

               // The returned integer is whatever the procedure selects for this branch, converted
               // as in the other write methods.
               return Convert.ToInt32(DataBase.ExecuteScalar(cmd));
           }
       }


       #endregion

       

    }
}
