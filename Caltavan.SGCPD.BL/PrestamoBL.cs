/*
 * Passes loan queries and changes to one PrestamoDAO per instance: a filtered search, two variants
 * of a listing built from a PrestamoBusqueda, and create, read, update and delete by loan id. No
 * rule or check is applied here, so results and errors are the DAO's own.
 */
using System.Collections.Generic;
using System.Data;
using Caltavan.SGCPD.BE;
using Caltavan.SGCPD.DAO;
namespace Caltavan.SGCPD.BL
{
    public class PrestamoBL
    {
        private PrestamoDAO objPrestamoDAO = new PrestamoDAO();

        public DataTable ConsultaPrestamos(PrestamoFiltro filtro)
        {
            return objPrestamoDAO.ConsultaPrestamos(filtro);
        }

        /// <summary>
        /// Both ListarPrestamosxCerrar variants take the same PrestamoBusqueda and return a
        /// DataTable; they differ only in which DAO method they reach.
        /// </summary>
        public DataTable ListarPrestamosxCerrar2(PrestamoBusqueda objPrestamoBusqueda)
        {
            return objPrestamoDAO.ListarPrestamosxCerrar2(objPrestamoBusqueda);
        }

        public DataTable ListarPrestamosxCerrar(PrestamoBusqueda objPrestamoBusqueda)
        {
            return objPrestamoDAO.ListarPrestamosxCerrar(objPrestamoBusqueda);
        }

        public List<Prestamo> ListarPrestamo()
        {
            return new List<Prestamo>(objPrestamoDAO.ListarPrestamo());
        }

        public Prestamo TraerPrestamo(int IdPrestamo)
        {
            return objPrestamoDAO.TraerPrestamo(IdPrestamo);
        }

        public int InsertarPrestamo(Prestamo objPrestamo)
        {
            return objPrestamoDAO.InsertarPrestamo(objPrestamo);
        }

        public int ActualizarPrestamo(Prestamo objPrestamo)
        {
            return objPrestamoDAO.ActualizarPrestamo(objPrestamo);
        }

        public int EliminarPrestamo(int IdPrestamo)
        {
            return objPrestamoDAO.EliminarPrestamo(IdPrestamo);
        }

    }
}
