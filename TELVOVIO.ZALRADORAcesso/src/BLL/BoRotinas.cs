/*
 * Replaces a system's stored menu routines for one product type through DispatcherRotinas.
 * Routines come either ready-made as Rotinas or from a SiteMap XmlDocument, which is converted
 * first and then saved; both paths delete all of the system's routines before inserting.
 * IncluirRotinasFuncionalidades deletes only the routines of one module, taken from the list
 * itself. The XML conversion walks the menu tree recursively, giving each item a hierarchical
 * level code and collecting records in one shared Rotinas list.
 */
using System;
using System.Linq;
using System.Xml;
using TELVOVIO.ZALRADORAcesso.DAL;
using TELVOVIO.ZALRADORAcesso.DML;
using static TELVOVIO.ZALRADORAcesso.DML.TiposAcesso;
using TELVOVIO.ZALRADORPadrao.DML;

namespace TELVOVIO.ZALRADORAcesso.BLL
{
    /// <summary>
    ///     Classe persistência BoRotinas
    /// </summary>
    public class BoRotinas : TELVOVIO.ZALRADORPadrao.DML.Rotina
    {
        /// <summary>
        /// Product type passed to every DispatcherRotinas created here.
        /// </summary>
        private TipoProduto _tipoAcessoProduto;

        public BoRotinas(TipoProduto pTipoAcessoProduto) => 
            _tipoAcessoProduto = pTipoAcessoProduto;

        /// <summary>
        ///     Método que lê o objeto XmlDocument (SiteMap.xml) e armazena as rotinas no banco
        /// </summary>
        /// <param name="pNomeSistema">Nome do sistema</param>
        /// <param name="pXML">Caminho do arquivo XML com a estrutura do menu</param>
        [System.Obsolete("Método obsoleto. Este será descontinuado em atualizações futuras.")]
        public void IncluirRotinasSiteMap(string pNomeSistema, XmlDocument? pXML)
        {
            // A null document leaves the stored routines untouched.
            if (pXML == null) return;
            
            var dispatcherRotinas = new DispatcherRotinas(_tipoAcessoProduto);

            // Conversion runs before the delete, so an exception while reading the XML leaves
            // existing routines in place.
            var rotinas = ConverterXMLRotinas(pXML, pNomeSistema);
            dispatcherRotinas.ExcluirRotinas(pNomeSistema);
            foreach (var rotina in rotinas)
            {
                dispatcherRotinas.IncluirRotina(rotina.NomeSistema, rotina.NomeRotina, rotina.DescricaoRotina, rotina.DescricaoMenu, rotina.Nivel);
            }
        }

        public void IncluirRotinasSiteMap(string pNomeSistema, TELVOVIO.ZALRADORPadrao.DML.Rotinas pRotinas)
        {
            // A null list leaves the stored routines untouched, but an empty list still deletes
            // them all and inserts nothing.
            if (pRotinas == null) return;
            
            var dispatcherRotinas = new DispatcherRotinas(_tipoAcessoProduto);
            dispatcherRotinas.ExcluirRotinas(pNomeSistema);
            foreach (var rotina in pRotinas)
            {
                // Each item is read through the base Rotina type to get the five fields the
                // dispatcher needs.
                var rotinaPadrao = (TELVOVIO.ZALRADORPadrao.DML.Rotina)rotina;
                dispatcherRotinas.IncluirRotina(rotinaPadrao.NomeSistema, rotinaPadrao.NomeRotina, rotinaPadrao.DescricaoRotina, rotinaPadrao.DescricaoMenu, rotinaPadrao.Nivel);
            }
        }

        public void IncluirRotinasFuncionalidades(string pNomeSistema, TELVOVIO.ZALRADORPadrao.DML.Rotinas pRotinas)
        {
            // A null or empty list changes nothing.
            if (pRotinas == null || pRotinas.Count <= 0) return;
            
            var dispatcherRotinas = new DispatcherRotinas(_tipoAcessoProduto);
            // The module name is the DescricaoRotina of the first item with an empty NomeRotina,
            // such as a system header record.
            var sistemaModulo = pRotinas.FirstOrDefault(r => string.IsNullOrEmpty(r.NomeRotina))?.DescricaoRotina;
            // Without such an item nothing is deleted and the new items are inserted alongside the
            // existing ones.
            if (!string.IsNullOrEmpty(sistemaModulo))
            {
                // Remove Funcionalidades Atuais
                dispatcherRotinas.ExcluirRotinasFuncionalidades(pNomeSistema, sistemaModulo);
            }

            // Inclui Novas Funcionalidades
            foreach (var rotina in pRotinas)
            {
                var rotinaPadrao = (TELVOVIO.ZALRADORPadrao.DML.Rotina)rotina;
                dispatcherRotinas.IncluirRotina(rotinaPadrao.NomeSistema, rotinaPadrao.NomeRotina, rotinaPadrao.DescricaoRotina, rotinaPadrao.DescricaoMenu, rotinaPadrao.Nivel);
            }
        }

        /// <summary>
        ///     Consulta as rotinas cadastradas para o sistema
        /// </summary>
        /// <param name="pNomeSistema">Nome do Sistema</param>
        public Rotinas ConsultarRotinasSistema(string? pNomeSistema)
        {
            var dispatcherRotinas = new DispatcherRotinas(_tipoAcessoProduto);
            // The system name is passed through as is, including null.
            return dispatcherRotinas.ConsultarRotinasSistema(pNomeSistema);
        }
        
        /// <summary>
        ///     Método que recebe o XML com a estrutura do site map e converte para o objeto Rotinas do BackOffice
        /// </summary>
        /// <param name="xmlDoc">Estrutura de Rotinas do Arquivo XML SiteMap</param>
        /// <param name="pNomeSistema">Nome do Sistema</param>
        /// <returns>Rotinas</returns>
        [System.Obsolete("Método obsoleto. Este será descontinuado em atualizações futuras.")]
        private static Rotinas ConverterXMLRotinas(XmlDocument xmlDoc, string pNomeSistema)
        {
            // Since this value is empty, the condition below holds and the system header record is
            // always added first.
            var myCodigoSiteAlternativa = string.Empty;

            int posicao = 0;

            var myRotinas = new Rotinas();

            if (myCodigoSiteAlternativa != "-")
            {
                var myDescricaoSistema = ObterDescricaoMenu(pNomeSistema);
                // The header record has an empty routine name and level, and uses the system's
                // label as both description and menu description.
                IncluiRegistroRotinas(myRotinas, new object[] { pNomeSistema, string.Empty, myDescricaoSistema, myDescricaoSistema, string.Empty });
            }

            // Starts at the root element's first child, so that node's children become the
            // top-level menu items with an empty parent code.
            MontarRotinasComBaseXmlMenuRecursivo(xmlDoc.DocumentElement.FirstChild, string.Empty, pNomeSistema, ref myRotinas, ref posicao);

            return myRotinas;
        }
        
        /// <summary>
        /// Retorna a Descrição do menu de acordo com o nome do Sistema
        /// </summary>
        /// <param name="pNomeSistema">Nome do Sistema</param>
        [System.Obsolete("Método obsoleto. Este será descontinuado em atualizações futuras.")]
        private static string ObterDescricaoMenu(string? pNomeSistema)
        {
            // Known system codes map to a fixed label; any other value, including null, yields an
            // empty string.
            switch (pNomeSistema)
            {
                case "BPOCMSS":
                    return "Comissões";
                case "BPOBACK":
                    return "BackOffice";
                case "BPOCONSIG":
                    return "Front Empréstimo";
                case "BPOCARTAO":
                    return "Front Cartao";
                case "BPOVEIC":
                    return "Front Veículos";
                case "BPOACESSO":
                    return "Acesso";
                default:
                    return string.Empty;
            }
        }

        /// <summary>
        ///     Método que converte recursivamente as rotinas do XML para objeto
        /// </summary>
        /// <param name="no">Nó do XML com as rotinas filhas</param>
        /// <param name="codigoPai">Código da rotina pai</param>
        /// <param name="pNomeSistema">Nome do Sistema</param>
        /// <param name="_rotinas">Rotinas convertidas</param>
        /// <param name="pContador">Contador dos itens de menu sem roles</param>
        [System.Obsolete("Método obsoleto. Este será descontinuado em atualizações futuras.")]
        private static void MontarRotinasComBaseXmlMenuRecursivo(XmlNode no,
            string codigoPai, string pNomeSistema, ref Rotinas _rotinas, ref int pContador)
        {
            // posicao restarts at 0 on every call, so each group of siblings is numbered
            // independently.
            var myCodigoSite = "";
            var myRoles = string.Empty;
            var posicao = 0;

            for (int i = 0; i < no.ChildNodes.Count; i++)
            {
                // Comments, items without a title and items titled "-" add no record, and their
                // children are not visited.
                if (no.ChildNodes[i].NodeType == XmlNodeType.Comment ||
                    (no.ChildNodes[i].Attributes.GetNamedItem("title") == null) ||
                    (no.ChildNodes[i].Attributes.GetNamedItem("title").InnerText == "-")
                   )
                {
                    // Não faz nada
                }
                else
                {
                    if (no.ChildNodes[i].Attributes.GetNamedItem("roles") != null)
                    {
                        myRoles = no.ChildNodes[i].Attributes.GetNamedItem("roles").InnerText;
                        string[] vetRoles;
                        // Roles are split on '|' when present, otherwise on '_'; "X|Y" and "X_Y"
                        // both give the routine name "Y".
                        if (myRoles.Contains("|")) 
                            vetRoles = myRoles.Split('|');
                        else 
                            vetRoles = myRoles.Split('_');
                        
                        // Any split that does not give exactly two parts adds no record, and
                        // myCodigoSite keeps its previous value, which the recursive call below
                        // then uses as the parent code.
                        if (vetRoles.Length == 2)
                        {
                            // The level code is the parent code plus one character: positions 0 to
                            // 9 are digits, 10 becomes "A" (0 + 65) and 11 becomes "B"; the third
                            // child of "1A" gets "1A2".
                            myCodigoSite = codigoPai + ((posicao > 9) ? char.ConvertFromUtf32((posicao - 10) + 65) : posicao.ToString());
                            posicao++;

                            var myDescricao = string.Empty;
                            if (no.ChildNodes[i].Attributes.GetNamedItem("description") != null)
                            {
                                myDescricao = no.ChildNodes[i].Attributes.GetNamedItem("description").InnerText;
                            }

                            // When the description is missing or blank, the title is used instead.
                            if (string.IsNullOrWhiteSpace(myDescricao))
                            {
                                myDescricao = no.ChildNodes[i].Attributes.GetNamedItem("title").InnerText;
                            }
                            
                            IncluiRegistroRotinas(_rotinas, new object[] { pNomeSistema, vetRoles[1], no.ChildNodes[i].Attributes.GetNamedItem("title").InnerText, myDescricao, myCodigoSite });
                        }
                    }
                    else
                    {
                        // pContador is shared by the whole walk through ref, so items without
                        // roles are numbered across the entire tree, not per level.
                        pContador++;
                        myCodigoSite = codigoPai + ((posicao > 9) ? char.ConvertFromUtf32((posicao - 10) + 65) : posicao.ToString());
                        posicao++;
                        var myDescricao = string.Empty;
                        if (no.ChildNodes[i].Attributes.GetNamedItem("description") != null)
                        {
                            myDescricao = no.ChildNodes[i].Attributes.GetNamedItem("description").InnerText;
                        }

                        if (string.IsNullOrWhiteSpace(myDescricao))
                        {
                            myDescricao = no.ChildNodes[i].Attributes.GetNamedItem("title").InnerText;
                        }

                        // The running counter prefixes the menu description, so the third
                        // roles-free item described as "Cadastros" gets "3_Cadastros", with an
                        // empty routine name.
                        IncluiRegistroRotinas(_rotinas, new object[] { pNomeSistema, string.Empty, no.ChildNodes[i].Attributes.GetNamedItem("title").InnerText, pContador + "_" + myDescricao, myCodigoSite });
                    }

                    // Descends into the current item with its own level code as parent, so
                    // grandchildren get codes one character longer.
                    MontarRotinasComBaseXmlMenuRecursivo(no.ChildNodes[i], myCodigoSite, pNomeSistema, ref _rotinas, ref pContador);
                }
            }
        }

        /// <summary>
        ///     Método que incluie os valores em "rotinas"
        /// </summary>
        /// <param name="pRotina">Rotinas que recebem o novo registro</param>
        /// <param name="pCampos">
        ///     nomeSistema (pCampos.GetValue(0)), nomeRotina (pCampos.GetValue(1)), descricao (pCampos.GetValue(2))
        ///     , descricaoMenu (pCampos.GetValue(3)), nivel (pCampos.GetValue(4)),
        /// </param>
        [System.Obsolete("Método obsoleto. Este será descontinuado em atualizações futuras.")]
        private static void IncluiRegistroRotinas(Rotinas pRotina, object[] pCampos)
        {
            // pCampos must hold, in order, system name, routine name, description, menu
            // description and level; each is converted to a string.
            pRotina.Add(new Rotina()
            {
                NomeSistema = Convert.ToString(pCampos[0]),
                NomeRotina = Convert.ToString(pCampos[1]),
                DescricaoRotina = Convert.ToString(pCampos[2]),
                DescricaoMenu = Convert.ToString(pCampos[3]),
                Nivel = Convert.ToString(pCampos[4])
            });
        }
    }
}
