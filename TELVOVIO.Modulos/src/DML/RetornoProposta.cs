using System.Collections.Generic;

namespace TELVOVIO.Modulos.DML
{
    /// <summary>
    /// One record per evaluated field, collected in RetornosProposta. The setters store whatever
    /// they are given without checks, so CodigoErro starts at 0 and the string members stay null
    /// until assigned.
    /// </summary>
    public class RetornoProposta
    {
        private int codigoErro;
        private string campo;
        private string retorno;

		 
		 /// <summary>
		   /// Código do erro ocorrido na avaliação do campo.
		   /// </summary>
		   public int CodigoErro
		   {
			   get { return codigoErro; }
			   set { codigoErro = value; }
		
		   }
		
		   /// <summary>
		   /// Campo ao qual o indicativo se refere.
		   /// </summary>
		   public string Campo
		   {
			   get { return campo; }
			   set { campo = value; }
		
		   }
		
		   /// <summary>
		   /// Mensagens a serem retornadas pelo Web Service.
		   /// </summary>
		   public string Retorno
		   {
			   get { return retorno; }
			   set { retorno = value; }
		
		   }
        

        private string remessa;
        /// <summary>
        /// Valor a ser informado ao BORDCP.
        /// </summary>
        public string Remessa
        {
            get { return remessa; }
            set { remessa = value; }
        }
    }

   
    /// <summary>
    /// Coleção de indicativos a serem retornados pelo Web Service.
    /// </summary>
    public class RetornosProposta : List<RetornoProposta>
    {
      
    }
}
