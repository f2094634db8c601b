/*
 * Forwards favourite operations unchanged to one FavoritosDAO created per instance, listing by
 * user id. Unlike the list methods in the sibling classes, it returns the DAO's DataTable directly
 * rather than a copied typed list.
 */
using System;
using System.Data;
using Caltavan.SCGDE.DAO;
using Caltavan.SCGDE.BE;

namespace Caltavan.SCGDE.BL {
    public class FavoritosBL {

        FavoritosDAO objFavoritosDAO = new FavoritosDAO();
        public DataTable ListarFavoritos(Int32 IdUsuario) {
            return objFavoritosDAO.ListarFavoritos(IdUsuario);
        }

        public Favoritos TraerFavoritos(int Id) {
            return objFavoritosDAO.TraerFavoritos(Id);
        }

        public int InsertarFavoritos(Favoritos objFavoritos) {
            return objFavoritosDAO.InsertarFavoritos(objFavoritos);
        }

        public int ActualizarFavoritos(Favoritos objFavoritos) {
            return objFavoritosDAO.ActualizarFavoritos(objFavoritos);
        }

        public int EliminarFavoritos(int Id) {
            return objFavoritosDAO.EliminarFavoritos(Id);
        }
    }
}
