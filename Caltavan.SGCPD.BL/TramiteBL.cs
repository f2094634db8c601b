/*
 * Exposes tramite searches and the lookup lists around them by delegating to one TramiteDAO per
 * instance. NumReg, ListarBusqueda and ListarBusqueda2 share thirteen filter arguments in the same
 * order, and ListarBusqueda adds num_desde and num_hasta at the end. The other methods return
 * DataTables for companies, company types, users by process, priorities, document states,
 * processes, areas and, by code, downloads and documents. Nothing is checked or converted here.
 */
using System;
using System.Data;
using Caltavan.SGCPD.BE;
using Caltavan.SGCPD.DAO;

namespace Caltavan.SGCPD.BL
{
    public class TramiteBL
    {
        /// <summary>
        /// Created with the instance and used by every method, so all calls on one TramiteBL reach
        /// the same DAO object.
        /// </summary>
        private TramiteDAO objTramiteDAO = new TramiteDAO();

        /// <summary>
        /// Returns the DAO's Int32 for the given filters unchanged. Arguments are matched by
        /// position, and neighbours often share a type (three Strings in a row, then later five),
        /// so a swapped pair compiles but sends values to the wrong filter.
        /// </summary>
        public Int32 NumReg(
            Int32 num_pIdArea,
            Int32 num_pIdUsuario,
            Int32 num_pIdProcesoDestino,
            String str_pCodigoDocumentoRegistro,
            String str_pNroDocumentoInterno,
            String str_pNroDocumentoExterno,
            Int32 num_pIdPrioridad,
            Int32 num_pIdEmpresaOrigen,
            String str_pAsuntoSumilla,
            String str_pCodigoBarras,
            String dat_pFechaRegistroInicio,
            String dat_pFechaRegistroFin,
            String str_EstadoTransaccion)
        {
            // dat_pFechaRegistroInicio and dat_pFechaRegistroFin are Strings, not DateTime, and
            // they reach the DAO in whatever format the caller used, since no parsing happens
            // here.
            return objTramiteDAO.NumReg(
                     num_pIdArea,
                     num_pIdUsuario,
                     num_pIdProcesoDestino,
                     str_pCodigoDocumentoRegistro,
                     str_pNroDocumentoInterno,
                     str_pNroDocumentoExterno,
                     num_pIdPrioridad,
                     num_pIdEmpresaOrigen,
                     str_pAsuntoSumilla,
                     str_pCodigoBarras,
                     dat_pFechaRegistroInicio,
                     dat_pFechaRegistroFin,
                     str_EstadoTransaccion);
        }
        
        /// <summary>
        /// Takes the NumReg filters plus num_desde and num_hasta, which are passed last to the DAO
        /// as given, so any rule about the range belongs to the DAO.
        /// </summary>
        public DataTable ListarBusqueda(
            Int32 num_pIdArea,
            Int32 num_pIdUsuario,
            Int32 num_pIdProcesoDestino,
            String str_pCodigoDocumentoRegistro,
            String str_pNroDocumentoInterno,
            String str_pNroDocumentoExterno,
            Int32 num_pIdPrioridad,
            Int32 num_pIdEmpresaOrigen,
            String str_pAsuntoSumilla,
            String str_pCodigoBarras,
            String dat_pFechaRegistroInicio,
            String dat_pFechaRegistroFin,
            String str_EstadoTransaccion,
            Int32 num_desde,
            Int32 num_hasta)
        {
            return objTramiteDAO.ListarBusqueda(
                     num_pIdArea,
                     num_pIdUsuario,
                     num_pIdProcesoDestino,
                     str_pCodigoDocumentoRegistro,
                     str_pNroDocumentoInterno,
                     str_pNroDocumentoExterno,
                     num_pIdPrioridad,
                     num_pIdEmpresaOrigen,
                     str_pAsuntoSumilla,
                     str_pCodigoBarras,
                     dat_pFechaRegistroInicio,
                     dat_pFechaRegistroFin,
                     str_EstadoTransaccion,
                     num_desde,
                     num_hasta);
        }
        /// <summary>
        /// Uses the same thirteen filters as NumReg with no range arguments and returns the DAO's
        /// DataTable.
        /// </summary>
        public DataTable ListarBusqueda2(
            Int32 num_pIdArea,
            Int32 num_pIdUsuario,
            Int32 num_pIdProcesoDestino,
            String str_pCodigoDocumentoRegistro,
            String str_pNroDocumentoInterno,
            String str_pNroDocumentoExterno,
            Int32 num_pIdPrioridad,
            Int32 num_pIdEmpresaOrigen,
            String str_pAsuntoSumilla,
            String str_pCodigoBarras,
            String dat_pFechaRegistroInicio,
            String dat_pFechaRegistroFin,
            String str_EstadoTransaccion)
        {
            return objTramiteDAO.ListarBusqueda2(
                     num_pIdArea,
                     num_pIdUsuario,
                     num_pIdProcesoDestino,
                     str_pCodigoDocumentoRegistro,
                     str_pNroDocumentoInterno,
                     str_pNroDocumentoExterno,
                     num_pIdPrioridad,
                     num_pIdEmpresaOrigen,
                     str_pAsuntoSumilla,
                     str_pCodigoBarras,
                     dat_pFechaRegistroInicio,
                     dat_pFechaRegistroFin,
                     str_EstadoTransaccion);
        }
        
        /// <summary>
        /// The four arguments go to the DAO in the order idTipo, campo, estado, descripcion; three
        /// are Strings, so the order must be kept by hand.
        /// </summary>
        public DataTable ListarEmpresas(Int32 idTipo, String campo, String estado, String descripcion)
        {
            return objTramiteDAO.ListarEmpresas(idTipo, campo, estado, descripcion);
        }
        
        public DataTable ListarTipoEmpresa()
        {
            return objTramiteDAO.ListarTipoEmpresa();
        }

        public DataTable ListarUsuariosxProceso(Int32 idProceso)
        {
            return objTramiteDAO.ListarUsuariosxProceso(idProceso);
        }
        
        public DataTable ListarPrioridad()
        {
            return objTramiteDAO.ListarPrioridad();
        }
        
        public DataTable ListarEstadoDocumento()
        {
            return objTramiteDAO.ListarEstadoDocumento();
        }
        
        public DataTable ListarProcesos()
        {
            return objTramiteDAO.ListarProcesos();
        }
        
        public DataTable ListarAreas()
        {
            return objTramiteDAO.ListarAreas();
        }
        
        /// <summary>
        /// ListarDescargas and ListarDocumentos both take one code string and return the DAO's
        /// table for it.
        /// </summary>
        public DataTable ListarDescargas(string codigo)
        {
            return objTramiteDAO.ListarDescargas(codigo);
        }
        
        public DataTable ListarDocumentos(string codigo)
        {
            return objTramiteDAO.ListarDocumentos(codigo);
        }
    }
}
