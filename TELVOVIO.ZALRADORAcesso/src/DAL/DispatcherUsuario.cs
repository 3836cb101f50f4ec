/*
 * Loads users from stored procedures into Usuario objects and sends user, password, status, group
 * and two-factor changes back through AcessoTabelasJD. Every method packs its arguments into an
 * object array in the procedure's parameter order and then calls ObterRegistros to read or
 * ExecutarRequisicao to write. Read methods turn rows of the first result table into users through
 * PreencherDataSetUsuario, and that method also loads each user's linked groups. The product given
 * to the constructor is kept in TipoProdutoAcesso and passed to each DispatcherGrupoUsuario
 * created while resolving groups. Yes/no flags travel as "S" or "N" both ways.
 */
using System;
using System.Collections.Generic;
using System.Data;
using TELVOVIO.ZALRADORAcesso.DML;
using static TELVOVIO.ZALRADORAcesso.DML.TiposAcesso;
using TELVOVIO.ZALRADORPadrao.Interfaces;
using TELVOVIO.Dados;
using TELVOVIO.Dados.DAO.Helpers;
using TELVOVIO.Dados.TabelaBanco;
using TELVOVIO.Modulos;
using System.Linq;
using TELVOVIO.Util;

namespace TELVOVIO.ZALRADORAcesso.DAL
{
    /// <summary>
    /// User lookups and updates, group links, terms acceptance, last access, two-factor secret and
    /// CSV export.
    /// </summary>
    class DispatcherUsuario : DispatcherBaseJD, IExtrairDadosCSV
    {
        /// <summary>
        /// The arrays carry no parameter names, so the order of elements in each method below is
        /// the only thing that pairs values with these procedures' parameters; changing a procedure
        /// means changing that order.
        /// </summary>
        private const string PROC_USUARIO_CONSULTA_CODIGO = "JD_SP_BPOACE_USUARIOCONSULTA_CODIGO_V6";
        private const string PROC_USUARIO_CONSULTA_CODEXT = "JD_SP_BPOACE_USUARIOCONSULTA_CODEXT_V3";
        private const string PROC_USUARIO_CONSULTA_LOGIN = "JD_SP_BPOACE_USUARIOCONSULTA_LOGIN_V8";
        private const string PROC_USUARIO_CONSULTA_CPF = "JD_SP_BPOACE_USUARIOCONSULTA_CPF_V5";
        private const string PROC_USUARIO_CONSULTA_EMAIL = "JD_SP_BPOACE_USUARIOCONSULTA_EMAIL";
        private const string PROC_USUARIO_INCLUIR = "JD_SP_BPOACE_USUARIOINCLUIR_V6";
        private const string PROC_USUARIO_ALTERAR = "JD_SP_BPOACE_USUARIOALTERAR_V9";
        private const string PROC_USUARIO_ALTERARSENHA = "JD_SP_BPOACE_USUARIO_ALTERARSENHA_V4";
        private const string PROC_USUARIO_ALTERARSTATUS = "JD_SP_BPOACE_USUARIO_ALTERARSTATUS_V3";
        private const string PROC_USUARIO_ATUALIZAR_CODEXT = "JD_SP_BPOACE_USUARIO_ATUALIZAR_CODEXT_V3";
        private const string PROC_USUARIO_LISTA_LOGIN = "JD_SP_BPOACE_LISTAUSUARIOS_LOGIN_V5";
        private const string PROC_USUARIO_VALIDARORIGEMATIVA = "JD_SP_BPOACE_USUARIO_VALIDARORIGEMATIVA";
        /// <summary>
        /// Shared by ConsultarUsuario_ListaPaginada and ConsultarUsuario_QtdListaPaginada, which
        /// send the same filters and differ only in the "N"/"S" flag and the paging values.
        /// </summary>
        private const string PROC_USUARIO_CONSULTA_PAGINADA_USUARIO = "JD_SP_BPOACE_USUARIOCONSULTA_PAG_USUARIO_V11";
        private const string PROC_USUARIO_ACEITE_TERMO = "JD_SP_BPOACE_USUARIO_ACEITE_TERMO";
        private const string PROC_USUARIO_ATUALIZAR_ULT_ACESSO = "JD_SP_BPOACE_USUARIO_ATUALIZA_ULT_ACE";
        private const string PROC_USUARIO_DATASET_CSV = "JD_SP_BPOACE_USUARIO_DATASET_CSV_V4";
        private const string PROC_USUARIO_CONSULTA_USUARIO_IDENTITY = "JD_SP_BPOACE_USUARIOCONSULTA_ASPNETUSERS";
        private const string PROC_USUARIO_GRUPOS_VINCULADOS_INCLUIR = "JD_SP_BPOACE_USUGRPVINCULADOS_INCLUIR_V1";
        private const string PROC_USUARIO_GRUPOS_VINCULADOS_EXCLUIR = "JD_SP_BPOACE_USUGRPVINCULADOS_EXCLUIR_V2";
        private const string PROC_USUARIO_GRUPOS_VINCULADOS_CONSULTAR = "JD_SP_BPOACE_USUGRPVINCULADOS_CONSULTAR_V2";
        private const string PROC_USUARIO_GRAVAR_2FA = "JD_SP_BPOACE_USUARIO_2FA_V1";

        /// <summary>
        /// The product is stored in the inherited TipoProdutoAcesso;
        /// ConsultarGruposVinculadosAoUsuario passes it on to DispatcherGrupoUsuario.
        /// </summary>
        public DispatcherUsuario(TipoProduto pTipoAcessoProduto)
        {
            TipoProdutoAcesso = pTipoAcessoProduto;
        }

        /// <summary>
        /// Returns null when nothing is found; with several rows only the first is used.
        /// </summary>
        public Usuario ConsultarUsuario_Codigo(int pCodigoUsuario)
        {
            Usuario usuario = null;

            object[] objParms = { pCodigoUsuario };

            DataSet ds = AcessoTabelasJD.ObterRegistros(PROC_USUARIO_CONSULTA_CODIGO, ref objParms);
            // Both checks are needed: a DataSet with no tables and a table with zero rows each
            // leave usuario null, so callers must test for null before use.
            if (ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0)
            {
                usuario = PreencherDataSetUsuario(ds.Tables[0].Rows[0]);
            }
            return usuario;
        }

        /// <summary>
        /// Same pattern as the code lookup: null when no row comes back, and only the first row is
        /// mapped, group query included.
        /// </summary>
        public Usuario ConsultarUsuario_CodExt(string pCodigoExterno)
        {
            Usuario usuario = null;

            object[] objParms = { pCodigoExterno };

            DataSet ds = AcessoTabelasJD.ObterRegistros(PROC_USUARIO_CONSULTA_CODEXT, ref objParms);
            if (ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0)
            {
                usuario = PreencherDataSetUsuario(ds.Tables[0].Rows[0]);
            }
            return usuario;
        }

        /// <summary>
        /// Same pattern again, keyed by login; a missing login gives null rather than an exception.
        /// </summary>
        public Usuario ConsultarUsuario_Login(string pLogin)
        {
            Usuario usuario = null;

            object[] objParms = { pLogin };

            DataSet ds = AcessoTabelasJD.ObterRegistros(PROC_USUARIO_CONSULTA_LOGIN, ref objParms);
            if (ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0)
            {
                usuario = PreencherDataSetUsuario(ds.Tables[0].Rows[0]);
            }
            return usuario;
        }

        /// <summary>
        /// Unlike the other lookups, this returns an empty collection rather than null and reads
        /// Tables[0] without checking that it exists.
        /// </summary>
        public Usuarios ConsultarUsuario_CPF(string pCPF)
        {
            Usuarios usuarios = new Usuarios();
            object[] objParms = { pCPF };

            DataSet ds = AcessoTabelasJD.ObterRegistros(PROC_USUARIO_CONSULTA_CPF, ref objParms);
            // Each row goes through PreencherDataSetUsuario, so every matching CPF costs its own
            // group query.
            foreach (DataRow dr in ds.Tables[0].Rows)
            {
                usuarios.Add(PreencherDataSetUsuario(dr));
            }
            return usuarios;
        }

        /// <summary>
        /// Returns null, not an empty list, when no user matches.
        /// </summary>
        public Usuarios ConsultarListaUsuarios(string pLoginUsuario)
        {
            // The list is created only once rows exist, so an empty result reaches the caller as
            // null, not as an empty Usuarios.
            Usuarios listaUsuarios = null;

            object[] objParms = { pLoginUsuario };

            DataSet ds = AcessoTabelasJD.ObterRegistros(PROC_USUARIO_LISTA_LOGIN, ref objParms);
            if (ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0)
            {
                listaUsuarios = new Usuarios();
                foreach (DataRow dr in ds.Tables[0].Rows)
                {
                    listaUsuarios.Add(PreencherDataSetUsuario(dr));
                }
            }
            return listaUsuarios;
        }

        /// <summary>
        /// Builds users inline with fewer columns than PreencherDataSetUsuario: no password,
        /// profile or groups, so no extra group query runs per row.
        /// </summary>
        public Usuarios ConsultarUsuariosEmail(string pEmail)
        {
            Usuarios listaUsuarios = null;

            object[] objParms = { pEmail };

            DataSet ds = AcessoTabelasJD.ObterRegistros(PROC_USUARIO_CONSULTA_EMAIL, ref objParms);
            if (ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0)
            {
                listaUsuarios = new Usuarios();
                foreach (DataRow dr in ds.Tables[0].Rows)
                {
                    // USDTNASC, USCODUSU and OUCODORG must not be DBNull, because
                    // Convert.ToDateTime and Convert.ToInt32 throw on it, and Enum.Parse throws
                    // when USTIPOUSU holds no TipoUsuario name or value. Ativo and Status both
                    // come from USATIVO. UsuSenha gets only the login, so SenhaCripyt keeps its
                    // initial value.
                    Usuario usuario = new Usuario
                    {
                        CodigoUsuario = Convert.ToInt32(dr["USCODUSU"]),
                        UsuSenha = {aUsuario = Convert.ToString(dr["USLOGIN"])}, 
                        Login = Convert.ToString(dr["USLOGIN"]), 
                        NomeUsuario = Convert.ToString(dr["USNOMEUSU"]),
                        CPF = Convert.ToString(dr["USCPF"]),
                        DataNascimento = Convert.ToDateTime(dr["USDTNASC"]), 
                        Email = Convert.ToString(dr["USEMAIL"]), 
                        TipoUsuario = (TiposAcesso.TipoUsuario) Enum.Parse(typeof(TiposAcesso.TipoUsuario), Convert.ToString(dr["USTIPOUSU"])),
                        CodigoOrigem = Convert.ToInt32(dr["OUCODORG"]),
                        TipoAcessoUsuario = TiposAcesso.ConverterTipoAcessoUsuario(Convert.ToString(dr["USTPACESSO"])),
                        Ativo = Convert.ToString(dr["USATIVO"]) == Constantes.CondicaoSim, 
                        Status = TiposAcesso.ConverterTipoSituacao(Convert.ToString(dr["USATIVO"])), 
                        CodigoExterno = Convert.ToString(dr["USCODEXT"])
                    };
                    listaUsuarios.Add(usuario);
                }
            }
            return listaUsuarios;
        }

        /// <summary>
        /// The trailing zero is an output slot; the procedure writes the new user code back into it
        /// through the ref array.
        /// </summary>
        public int IncluirUsuario(Usuario pUsu)
        {
            int codigo = 0;

            // The three booleans go as "S" or "N", the same letters PreencherDataSetUsuario
            // compares against when reading them back. The inclusion user comes from
            // DadosCadastro.UsuarioInclusao.
            object[] objparms = {pUsu.Login, pUsu.UsuSenha.SenhaCripyt,
                                        pUsu.NomeUsuario, pUsu.CPF, pUsu.DataNascimento,
                                        TiposAcesso.ConverterTipoUsuario(pUsu.TipoUsuario),
                                        TiposAcesso.ConverterPerfilUsuario(pUsu.PerfilUsuario),
                                        TiposAcesso.ConverterTipoAcessoUsuario(pUsu.TipoAcessoUsuario),
                                        pUsu.Email, pUsu.CodigoAlcada,
                                        pUsu.ConsultaNaoPerturbeManual ? "S" : "N",
                                        pUsu.ConsultaNaoPerturbeBase ? "S" : "N",
                                        pUsu.CodigoExterno,
                                        pUsu.VisualizacaoPropria ? "S" : "N",
                                        pUsu.DadosCadastro.UsuarioInclusao,
                                        pUsu.BloqueiaIPAcesso ? "S" : "N",
                                        codigo
                                    };

            // Only the array element is replaced by the call; the local codigo still holds 0 until
            // it is read back from the last slot.
            AcessoTabelasJD.ExecutarRequisicao(PROC_USUARIO_INCLUIR, ref objparms);

            // Reads the code the procedure returned in the last array element.
            codigo = Convert.ToInt32(objparms[objparms.Length - 1]);

            return codigo;
        }

        /// <summary>
        /// Unlike IncluirUsuario, CPF comes before name here, matching this procedure's order; the
        /// change time is taken from the local clock.
        /// </summary>
        public void AlterarUsuario(Usuario pUsu, string pIPusuario)
        {
            // Eighteen values ending in the change time and the caller's IP; the editor comes from
            // DadosCadastro.UsuarioAlteracao, and the password sent is the already encrypted
            // SenhaCripyt.
            object[] objParms = {pUsu.Login, pUsu.UsuSenha.SenhaCripyt,
                                        pUsu.CPF, pUsu.NomeUsuario, pUsu.DataNascimento,
                                        TiposAcesso.ConverterTipoUsuario(pUsu.TipoUsuario),
                                        TiposAcesso.ConverterPerfilUsuario(pUsu.PerfilUsuario),
                                        TiposAcesso.ConverterTipoAcessoUsuario(pUsu.TipoAcessoUsuario),
                                        pUsu.Email, pUsu.CodigoAlcada,
                                        pUsu.ConsultaNaoPerturbeManual ? "S" : "N",
                                        pUsu.ConsultaNaoPerturbeBase ? "S" : "N",
                                        pUsu.CodigoExterno,
                                        pUsu.VisualizacaoPropria ? "S" : "N",
                                        pUsu.DadosCadastro.UsuarioAlteracao,
                                        pUsu.BloqueiaIPAcesso? "S" : "N",
                                        DateTime.Now,
                                        pIPusuario
                                    };
            AcessoTabelasJD.ExecutarRequisicao(PROC_USUARIO_ALTERAR, ref objParms);
        }

        /// <summary>
        /// The time is taken from the caller instead of DateTime.Now, so the caller decides which
        /// clock is recorded.
        /// </summary>
        public void AtualizarUltimoAcesso(string pLogin, DateTime pUltimoAcesso)
        {

            object[] objParms = { pLogin, pUltimoAcesso};
            AcessoTabelasJD.ExecutarRequisicao(PROC_USUARIO_ATUALIZAR_ULT_ACESSO, ref objParms);
        }

        /// <summary>
        /// Sends the already encrypted password together with the recorded time of its last change.
        /// </summary>
        public void AlterarSenha(Usuario pUsu, string pIPlogado)
        {
            // PreencherDataSetUsuario sets UltimaAlteracaoSenha only when the column exists and is
            // not DBNull, so a user loaded otherwise sends whatever value Usuario starts with.
            object[] objparms = { pUsu.Login, pUsu.UsuSenha.SenhaCripyt, pUsu.UltimaAlteracaoSenha, pIPlogado};

            AcessoTabelasJD.ExecutarRequisicao(PROC_USUARIO_ALTERARSENHA, ref objparms);
        }

        public void AlterarStatus(string pLogin, TiposAcesso.TipoSituacao pStatus, string pIPlogado)
        {
            // The enum goes through ConverterTipoSituacao, the same converter that turns USATIVO
            // back into Status on read.
            object[] objparms = {pLogin,TiposAcesso.ConverterTipoSituacao(pStatus), DateTime.Now, pIPlogado };

            AcessoTabelasJD.ExecutarRequisicao(PROC_USUARIO_ALTERARSTATUS, ref objparms);
        }

        public void AlterarUsuarioCodExt(string pLogin, string pCodigoExterno, string pIPlogado)
        {            
            // The change time is the local clock, as in AlterarStatus and AlterarUsuario.
            object[] objparms = { pLogin, pCodigoExterno, DateTime.Now, pIPlogado };

            AcessoTabelasJD.ExecutarRequisicao(PROC_USUARIO_ATUALIZAR_CODEXT, ref objparms);
        }

        public void AceiteTermoResponsabilidade(string pLogin, string pIP)
        {
            // Only login and IP are sent; no timestamp is passed from here, and mapped users read
            // the acceptance date from USDTTERMO.
            object[] objparms = { pLogin, pIP };

            AcessoTabelasJD.ExecutarRequisicao(PROC_USUARIO_ACEITE_TERMO, ref objparms);
        }

        /// <summary>
        /// True when the procedure returns at least one record for the login.
        /// </summary>
        public bool ValidarOrigemAtiva(string pLoginUsuario)
        {
            object[] objparms = {pLoginUsuario};
            // The result comes directly from VerificarExistenciaDeRegistro; no rows are mapped.
            return AcessoTabelasJD.VerificarExistenciaDeRegistro(PROC_USUARIO_VALIDARORIGEMATIVA, ref objparms);

        }

        /// <summary>
        /// "N" asks the procedure for the rows of one page; the final 0 is the unused count output.
        /// Returns null for an empty page.
        /// </summary>
        public Usuarios ConsultarUsuario_ListaPaginada(string pLoginUsuario, string pCodigoExterno, int pCodigoUsuario, string pLogin, string pNome, string pCPF, 
                                                        TiposAcesso.TipoUsuario pTipoUsuario, int pCodigoOrigem, string pStatus, int pStartRow, int pMaxRows)
        {
            Usuarios usuarios = null;
            
            // Thirteen values in the procedure's order; pStartRow and pMaxRows pass straight
            // through, so the caller picks the page window, and the same filters must go to
            // ConsultarUsuario_QtdListaPaginada for a total that matches.
            object[] objParms = {pLoginUsuario, pCodigoExterno, pCodigoUsuario, pLogin, pNome, pCPF, 
                TiposAcesso.ConverterTipoUsuario(pTipoUsuario), pCodigoOrigem, pStatus, "N", pStartRow, pMaxRows, 0};

            DataSet ds = AcessoTabelasJD.ObterRegistros(PROC_USUARIO_CONSULTA_PAGINADA_USUARIO, ref objParms);
            if (ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0)
            {
                usuarios = new Usuarios();
                foreach (DataRow dr in ds.Tables[0].Rows)
                {
                    usuarios.Add(PreencherDataSetUsuario(dr));
                }
            }

            // Every row on the page is mapped fully, so a page of pMaxRows users runs at least
            // pMaxRows group queries as well.
            return usuarios;
        }
        
        /// <summary>
        /// Same procedure with "S", which makes it return only the total count in the last
        /// parameter; paging values go as zero.
        /// </summary>
        public int ConsultarUsuario_QtdListaPaginada(string pLoginUsuario, string pCodigoExterno, int pCodigoUsuario, string pLogin, string pNome, string pCPF, 
                                                        TiposAcesso.TipoUsuario pTipoUsuario, int pCodigoOrigem, string pStatus)
        {

            // ExecutarRequisicao is used instead of ObterRegistros because only the output slot is
            // needed, not a result set.
            object[] objparms = {pLoginUsuario, pCodigoExterno, pCodigoUsuario, pLogin, pNome, pCPF, 
                TiposAcesso.ConverterTipoUsuario(pTipoUsuario), pCodigoOrigem, pStatus, "S", 0, 0, 0};

            AcessoTabelasJD.ExecutarRequisicao(PROC_USUARIO_CONSULTA_PAGINADA_USUARIO, ref objparms);

            // If the procedure leaves 57 in the last slot, 57 is returned; a null there becomes 0
            // through Convert.ToInt32, while DBNull would throw.
            return Convert.ToInt32(objparms[objparms.Length - 1]);
        }

        /// <summary>
        /// Maps a user row; the last-access, last-password-change, origin description and secret
        /// columns are optional and read only when present.
        /// </summary>
        private Usuario PreencherDataSetUsuario(DataRow dr)
        {
            // The nested initializers for UsuSenha and DadosCadastro assign into objects the
            // Usuario already holds instead of creating new ones. Every unguarded date and integer
            // column must be non-DBNull. Auditoria is always false here, and each flag is true
            // only for an exact "S".
            Usuario usuario = new Usuario
            {
                CodigoUsuario = Convert.ToInt32(dr["USCODUSU"]),
                UsuSenha = { aUsuario = Convert.ToString(dr["USLOGIN"]), SenhaCripyt = Convert.ToString(dr["USSENHA"]) },
                Login = Convert.ToString(dr["USLOGIN"]),
                NomeUsuario = Convert.ToString(dr["USNOMEUSU"]),
                CPF = Convert.ToString(dr["USCPF"]),
                DataNascimento = Convert.ToDateTime(dr["USDTNASC"]),
                Email = Convert.ToString(dr["USEMAIL"]),
                TipoUsuario = (TiposAcesso.TipoUsuario)Enum.Parse(typeof(TiposAcesso.TipoUsuario), Convert.ToString(dr["USTIPOUSU"])),
                PerfilUsuario = TiposAcesso.ConverterPerfilUsuario(Convert.ToInt32(dr["USPERFIL"])),
                TipoAcessoUsuario = TiposAcesso.ConverterTipoAcessoUsuario(Convert.ToString(dr["USTPACESSO"])),
                Auditoria = false,
                Ativo = Convert.ToString(dr["USATIVO"]) == Constantes.CondicaoSim,
                Status = TiposAcesso.ConverterTipoSituacao(Convert.ToString(dr["USATIVO"])),
                DataTermoResponsabilidade = Convert.ToDateTime(dr["USDTTERMO"]),
                CodigoAlcada = Convert.ToInt32(dr["USCODALC"]),
                ConsultaNaoPerturbeManual = Convert.ToString(dr["USCONSNPM"]) == "S" ? true : false,
                ConsultaNaoPerturbeBase = Convert.ToString(dr["USCONSNPB"]) == "S" ? true : false,
                VisualizacaoPropria = Convert.ToString(dr["USVISUPROP"]) == "S" ? true : false,
                BloqueiaIPAcesso = Convert.ToString(dr["USBLOQUEIAIP"]) == "S" ? true : false,
                CodigoExterno = Convert.ToString(dr["USCODEXT"]),
                DadosCadastro =
                {
                    DataDeCadastro = Convert.ToDateTime(dr["USDTCAD"]),
                    UsuarioInclusao = Convert.ToString(dr["USUSUCAD"]),
                    DataDeAlteracao = Convert.ToDateTime(dr["USDTALT"]),
                    UsuarioAlteracao =Convert.ToString(dr["USUSUALT"])
                }
            };
            // Not every procedure returns DESCORG, so it is read only when present; a DBNull in it
            // becomes an empty string.
            if (TELVOVIO.Modulos.DAL.DataRowExtensions.ExisteCampo(dr, "DESCORG"))
            {
                usuario.DescrOrigem = Convert.ToString(dr["DESCORG"]);
            }
            // Both tests are needed: ExisteCampo for procedures that omit the column, and the
            // DBNull test because Convert.ToDateTime throws on DBNull; either way UltimoAcesso
            // keeps its initial value.
            if(TELVOVIO.Modulos.DAL.DataRowExtensions.ExisteCampo(dr, "USDTULTACE") && dr["USDTULTACE"] != DBNull.Value)
            {
                usuario.UltimoAcesso = Convert.ToDateTime(dr["USDTULTACE"]);
            }

            // Same two tests for the last password change; this is the value AlterarSenha later
            // sends back.
            if (TELVOVIO.Modulos.DAL.DataRowExtensions.ExisteCampo(dr, "USDTULTALTSENHA") && dr["USDTULTALTSENHA"] != DBNull.Value)
            {
                usuario.UltimaAlteracaoSenha = Convert.ToDateTime(dr["USDTULTALTSENHA"]);
            }

            // Runs one more procedure per user, plus one group query for each linked group, so
            // large lists cost many round trips.
            usuario.GruposUsuario = ConsultarGruposVinculadosAoUsuario(usuario.CodigoUsuario);
            // The secret is read only when the procedure returns USAUTHSECRET; a DBNull there
            // becomes an empty string through Convert.ToString.
            if(TELVOVIO.Modulos.DAL.DataRowExtensions.ExisteCampo(dr, "USAUTHSECRET"))
            {
                usuario.MFASecretKey = Convert.ToString(dr["USAUTHSECRET"]);
            }

            // At this point the user has its groups loaded, so the caller gets a complete object
            // from one call.
            return usuario;
        }

        
        //Extração dos Dados da Consulta em formato de dataset

        public DataSet GetDataSetToCSV(string pLoginUsuario)
        {
            // Returns the procedure's DataSet untouched for the CSV interface; no rows are mapped
            // and no group queries run.
            object[] objParms = { pLoginUsuario };

            return AcessoTabelasJD.ObterRegistros(PROC_USUARIO_DATASET_CSV, ref objParms);
        }

        /// <summary>
        /// True when at least one identity record exists for the login.
        /// </summary>
        public bool ConsultarUsuarioIdentity(string pLoginUsuario)
        {

            object[] objparms = { pLoginUsuario };
            
            // Only whether rows exist matters; their contents are never read.
            DataSet ds = AcessoTabelasJD.ObterRegistros(PROC_USUARIO_CONSULTA_USUARIO_IDENTITY, ref objparms);
            if (ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0)
            {
                return true;
            }
            return false;
        }

        public GruposUsuario ConsultarGruposVinculadosAoUsuario(int pUsuario)
        {
            Object[] objParms = { pUsuario };
             // The codes come from the first table; each one is then resolved through a new
             // DispatcherGrupoUsuario created with the same product.
             var ds = AcessoTabelasJD.ObterRegistros(PROC_USUARIO_GRUPOS_VINCULADOS_CONSULTAR, ref objParms);
            GruposUsuario lista = new GruposUsuario();
            // With no rows the empty list is returned, never null, so callers can iterate the
            // groups without checking.
            if (ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0)
            {
                // Each linked code is resolved to a full group; codes with no group found are
                // dropped rather than added as null.
                lista.AddRange(ds.Tables[0].Rows.Cast<DataRow>().Select(dr => new
                {
                    dr,
                    grupo = new DispatcherGrupoUsuario(TipoProdutoAcesso).ConsultarGrupoUsuario(Convert.ToInt32(dr["GUCODGRP"].ToString()))
                })
                .Where(r => r.grupo != null).Select(r => r.grupo));
            }
            return lista;
        }

        /// <summary>
        /// One procedure call per group, not in one transaction; a failure midway leaves the
        /// earlier links saved.
        /// </summary>
        public void IncluirGruposVinculadosAoUsuario(int pUsuario, GruposUsuario pGruposVinculados)
        {
            // An empty collection makes no calls at all. This method only adds links; nothing here
            // removes the ones already stored.
            foreach (GrupoUsuario grupo in pGruposVinculados)
            {
                var objParms = new object[] { pUsuario, grupo.CodigoGrupo };
                AcessoTabelasJD.ExecutarRequisicao(PROC_USUARIO_GRUPOS_VINCULADOS_INCLUIR, ref objParms);
            }
        }

        /// <summary>
        /// Clears all group links of the user, recording who did it, when and from which IP.
        /// </summary>
        public void ExcluirGruposVinculadosAoUsuario(int pUsuario, string pUsuCad, string pIPlogado)
        {
            // Removes the links of one user code; the editor and IP are passed by the caller, and
            // the time comes from the local clock.
            object[] objparms = {pUsuario, pUsuCad, DateTime.Now, pIPlogado};
            AcessoTabelasJD.ExecutarRequisicao(PROC_USUARIO_GRUPOS_VINCULADOS_EXCLUIR, ref objparms);
        }

        /// <summary>
        /// Stores the two-factor secret as given.
        /// </summary>
        public void Gravar2FAUsuario(int pUsuario, string p2fa)
        {
            // PreencherDataSetUsuario reads the value back into MFASecretKey only from procedures
            // that return USAUTHSECRET.
            object[] objparms = { pUsuario, p2fa };
            AcessoTabelasJD.ExecutarRequisicao(PROC_USUARIO_GRAVAR_2FA, ref objparms);
        }

    }
}
