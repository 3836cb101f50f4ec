namespace TELVOVIO.Modulos.DML
{
    /// <summary>
    /// Sistemas de averba&ccedil;&atilde;o on-line (Doc C).
    /// </summary>
    public enum SistemaAverbacaoOnline
    {
        /// <summary>
        /// Values are written with two digits, but they are plain ints 0 to 6; NaoDefinido 0 is
        /// also the default of an unset field.
        /// </summary>
        NaoDefinido = 00,
        EConsig = 01,   // Sistema de Averba&ccedil;&atilde;o on-line da SBQ
        Consist = 02,   // Sistema de Averba&ccedil;&atilde;o on-line da Consist
        ConsigNet = 03, // Sistema de Averba&ccedil;&atilde;o on-line da Consiginet
        EngineOnline = 04,  // Sistema de Averba&ccedil;&atilde;o on-line da Engine
        INSS_ECO = 05,  // Sistema de Averba&ccedil;&atilde;o on-line do Portal de Empr&eacute;stimo Consignado & Cart&atilde;o INSS
        SCC = 06        // Nova Central do SCC
    }
}
