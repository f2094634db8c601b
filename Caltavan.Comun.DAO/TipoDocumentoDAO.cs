/*
 * Reads and writes TipoDocumento records through stored procedures on the inherited Database,
 * using two sets of procedures. Methods without a suffix call the SCGDEp_ procedures with
 * @pIdTipoDocumento and @pIdGerencia. Methods ending in 2 call SGCPDp_ procedures with @pIdTipo
 * and no IdGerencia. Listing and fetching use SGCPDp_ procedures. Reads map rows with DBNull
 * turned into 0 or an empty string, writes return the procedure's scalar as an int, and
 * ListarTipoDocumento2 returns the raw DataSet instead of mapped objects.
 */
using System;
using System.Data;
using System.Data.Common;
using Caltavan.Comun.BE;
using Microsoft.Practices.EnterpriseLibrary.Data;
using System.Collections.ObjectModel;
namespace Caltavan.Comun.DAO
{
public class TipoDocumentoDAO : BaseDAO
{
public DataSet ListarTipoDocumento2()
{
// This empty DataSet is replaced by the one ExecuteDataSet builds, which holds every result set
// the procedure returns as a table.
DataSet consulta = new DataSet();
using (DbCommand comando = DataBase.GetStoredProcCommand("SGCPDp_ListarTipoDocumento2"))
{
consulta = DataBase.ExecuteDataSet(comando);
}
return consulta;
}
public Collection<TipoDocumento> ListarTipoDocumento()
{
    Collection<TipoDocumento> result;
    using (DbCommand comando = DataBase.GetStoredProcCommand("SGCPDp_ListarTipoDocumento"))
    {
        using (IDataReader reader = DataBase.ExecuteReader(comando))
        {
            result = ReadListItems(reader);
        }
    }
    return result;
}
    
private Collection<TipoDocumento> ReadListItems(IDataReader reader)
{
    Collection<TipoDocumento> lstTipoDocumento = new Collection<TipoDocumento>();
    // Builds one object per row, in reader order; no rows give an empty collection.
    while (reader.Read())
    {        
        TipoDocumento objTipoDocumento = new TipoDocumento();
        objTipoDocumento.IdTipoDocumento = (Convert.IsDBNull(reader["IdTipoDocumento"]) ? 0 : Convert.ToInt32(reader["IdTipoDocumento"]));
objTipoDocumento.Descripcion = (Convert.IsDBNull(reader["Descripcion"]) ? string.Empty : (String)reader["Descripcion"]);
objTipoDocumento.IdGerencia = (Convert.IsDBNull(reader["IdGerencia"]) ? 0 : Convert.ToInt32(reader["IdGerencia"]));
// The (String) casts throw InvalidCastException if Descripcion or Gerencia does not hold a string.
objTipoDocumento.Gerencia = (Convert.IsDBNull(reader["Gerencia"])?string.Empty: (String)reader["Gerencia"]);
        lstTipoDocumento.Add(objTipoDocumento);        
    }
    return lstTipoDocumento;
}
    
public TipoDocumento TraerTipoDocumento(int IdTipoDocumento)
{
    // ReadItem never returns null, so an id with no row yields a freshly constructed
    // TipoDocumento, not null.
    TipoDocumento objTipoDocumento = null;
    using (DbCommand comando = DataBase.GetStoredProcCommand("SGCPDp_TraerTipoDocumento"))
    {
        DataBase.AddInParameter(comando, "@pIdTipoDocumento", DbType.Int32, IdTipoDocumento);
        using (IDataReader reader = DataBase.ExecuteReader(comando))
        {
            objTipoDocumento = ReadItem(reader);
        }
    }
    return objTipoDocumento;
}

private TipoDocumento ReadItem(IDataReader reader)
{
    TipoDocumento objTipoDocumento = new TipoDocumento();
    // All rows are read into the same object, so the last row wins. Gerencia is not read on this
    // path.
    while (reader.Read())
    {
        objTipoDocumento.IdTipoDocumento = (Convert.IsDBNull(reader["IdTipoDocumento"]) ? 0 : Convert.ToInt32(reader["IdTipoDocumento"]));
objTipoDocumento.Descripcion = (Convert.IsDBNull(reader["Descripcion"])?string.Empty: (String)reader["Descripcion"]);
objTipoDocumento.IdGerencia = (Convert.IsDBNull(reader["IdGerencia"]) ? 0 : Convert.ToInt32(reader["IdGerencia"]));
    }
    return objTipoDocumento;
}
    
public int InsertarTipoDocumento(TipoDocumento objTipoDocumento)
{
    using (DbCommand comando = DataBase.GetStoredProcCommand("SCGDEp_InsertarTipoDocumento"))
    {
        // Binds the id as @pIdTipoDocumento, together with IdGerencia, for the SCGDEp_ procedure.
        DataBase.AddInParameter(comando, "@pIdTipoDocumento", DbType.Int32, objTipoDocumento.IdTipoDocumento);        DataBase.AddInParameter(comando, "@pDescripcion", DbType.String, objTipoDocumento.Descripcion);        DataBase.AddInParameter(comando, "@pIdGerencia", DbType.Int32, objTipoDocumento.IdGerencia);
return Convert.ToInt32(DataBase.ExecuteScalar(comando));
    }
}

        
public int InsertarTipoDocumento2(TipoDocumento objTipoDocumento)
{
    using (DbCommand comando = DataBase.GetStoredProcCommand("SGCPDp_InsertarTipoDocumento"))
    {
        // This variant sends the id as @pIdTipo and leaves IdGerencia out.
        DataBase.AddInParameter(comando, "@pIdTipo", DbType.Int32, objTipoDocumento.IdTipoDocumento);        DataBase.AddInParameter(comando, "@pDescripcion", DbType.String, objTipoDocumento.Descripcion);return Convert.ToInt32(DataBase.ExecuteScalar(comando));

    }
}

        
public int ActualizarTipoDocumento2(TipoDocumento objTipoDocumento)
{
    using (DbCommand comando = DataBase.GetStoredProcCommand("SGCPDp_ActualizarTipoDocumento"))
    {
        // Sends the same two parameters as InsertarTipoDocumento2, to the SGCPDp_ update
        // procedure.
        DataBase.AddInParameter(comando, "@pIdTipo", DbType.Int32, objTipoDocumento.IdTipoDocumento);        
        DataBase.AddInParameter(comando, "@pDescripcion", DbType.String, objTipoDocumento.Descripcion);        
        return Convert.ToInt32(DataBase.ExecuteScalar(comando));
    }
}
        
public int ActualizarTipoDocumento(TipoDocumento objTipoDocumento)
{
    using (DbCommand comando = DataBase.GetStoredProcCommand("SCGDEp_ActualizarTipoDocumento"))
    {
        DataBase.AddInParameter(comando, "@pIdTipoDocumento", DbType.Int32, objTipoDocumento.IdTipoDocumento);
        DataBase.AddInParameter(comando, "@pDescripcion", DbType.String, objTipoDocumento.Descripcion);
        DataBase.AddInParameter(comando, "@pIdGerencia", DbType.Int32, objTipoDocumento.IdGerencia);
        // Convert.ToInt32 turns a null scalar into 0 and throws InvalidCastException on DBNull.
        return Convert.ToInt32(DataBase.ExecuteScalar(comando));
    }
}
        
public int EliminarTipoDocumento(int IdTipoDocumento)
{
    using (DbCommand comando = DataBase.GetStoredProcCommand("SCGDEp_EliminarTipoDocumento"))
    {
        DataBase.AddInParameter(comando, "@pIdTipoDocumento", DbType.Int32, IdTipoDocumento);
        // Takes the bare id rather than an object and sends it as @pIdTipoDocumento.
        return Convert.ToInt32(DataBase.ExecuteScalar(comando));
    }
}

public int EliminarTipoDocumento2(int IdTipoDocumento)
{
using (DbCommand comando = DataBase.GetStoredProcCommand("SGCPDp_EliminarTipoDocumento"))
{
// The same id is sent as @pIdTipo for the SGCPDp_ procedure.
DataBase.AddInParameter(comando, "@pIdTipo", DbType.Int32, IdTipoDocumento);
return Convert.ToInt32(DataBase.ExecuteScalar(comando));
}
}
}
}
