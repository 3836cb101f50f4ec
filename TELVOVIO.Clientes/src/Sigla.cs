/*
 * Keeps a catalogue of tenants and the one tenant the running process serves, then answers
 * questions about that tenant. Members of the Clientes enum carry attributes describing their
 * display names, theme, products and integrations, and the static _cliente field records which
 * member is active. A caller sets it through one of the DefineCliente overloads, either directly
 * or from a licence string, and later code asks Is, Any, HasProduct or HasIntegration, which all
 * compare against or look up that same field. Reads made before any DefineCliente call see the
 * enum default.
 */
using System;
using System.Linq;
using TELVOVIO.Clientes.Atributos;

namespace TELVOVIO.Clientes
{
    /// <summary>
    /// Every member shown is static, so the class acts as a process-wide registry, and an instance
    /// of it gives access to nothing extra.
    /// </summary>
    public class Sigla
    {
        /// <summary>
        /// Member values are implicit and numbered from 0 in declaration order: LANLALOR is 0,
        /// MEUWELBELOR 1, VALVIVEX 2, and so on. Inserting or reordering a member shifts the number
        /// of every later one. That matters wherever a number rather than a name is stored or
        /// compared, and it changes which member the default 0 means.
        /// </summary>
        public enum Clientes
        {
            /// <summary>
            /// Lists more products (twelve) and integrations (twenty-seven) than any other member.
            /// It has no separate Produto marker attributes, so its products appear only in the
            /// PossuiProdutos list.
            /// </summary>
            [NomeSistema("LanlaLor Tecnologia")]
            [Tema("LANLALOR")]
            [PossuiProdutos(
                ProdutoIXTEREN.FrontCartao,
                ProdutoIXTEREN.BackCartao,
                ProdutoIXTEREN.FrontConsignado,
                ProdutoIXTEREN.BackConsignado,
                ProdutoIXTEREN.FrontFGTS,
                ProdutoIXTEREN.BackFGTS,
                ProdutoIXTEREN.Veiculos,
                ProdutoIXTEREN.Comissoes,
                ProdutoIXTEREN.Contabil,
                ProdutoIXTEREN.ApiAcesso,
                ProdutoIXTEREN.ApiRela,
                ProdutoIXTEREN.Acesso
            )]
            [PossuiIntegracoes(
                IntegracaoAPI.BigDATA,
                IntegracaoAPI.BMP,
                IntegracaoAPI.Cartos,
                IntegracaoAPI.CDCBank,
                IntegracaoAPI.CERQ,
                IntegracaoAPI.CIP,
                IntegracaoAPI.ClickSign,
                IntegracaoAPI.ConsigFacil,
                IntegracaoAPI.ZetraSoft,
                IntegracaoAPI.D4Sign,
                IntegracaoAPI.Monbank,
                IntegracaoAPI.UY3,
                IntegracaoAPI.Lecca,
                IntegracaoAPI.Peak,
                IntegracaoAPI.Ramam,
                IntegracaoAPI.QiSign,
                IntegracaoAPI.QiTech,
                IntegracaoAPI.LanlaLor,
                IntegracaoAPI.OBMELIO,
                IntegracaoAPI.Cabure,
                IntegracaoAPI.ZALRADOR,
                IntegracaoAPI.CaixaFGTS,
                IntegracaoAPI.FuncaoFGTS,
                IntegracaoAPI.HivePlace,
                IntegracaoAPI.KapMug,
                IntegracaoAPI.KDBAPI,
                IntegracaoAPI.Unico
            )]
            LANLALOR,

            /// <summary>
            /// Carries both the standalone marker attributes ProdutoFrontCartao and
            /// ProdutoBackCartao and the same two products in PossuiProdutos. Nothing here keeps
            /// the two forms in step, so changing a product means editing both. It is also one of
            /// the two members for which the NomeSistema property returns something other than its
            /// fallback.
            /// </summary>
            [NomeSistema("Meu WelbeLor")]
            [Tema("MEUWELBELOR")]
            [ProdutoFrontCartao]
            [ProdutoBackCartao]
            [PossuiProdutos(
                ProdutoIXTEREN.FrontCartao,
                ProdutoIXTEREN.BackCartao
            )]
            [PossuiIntegracoes(
                IntegracaoAPI.ZALRADOR,
                IntegracaoAPI.CERQ,
                IntegracaoAPI.Lecca,
                IntegracaoAPI.VortX
            )]
            MEUWELBELOR,

            /// <summary>
            /// The only member marked PossuiLicenca.
            /// </summary>
            [NomeSistema("ValviVex")]
            [Tema("VALVIVEX")]
            [PossuiLicenca]
            [PossuiProdutos(
                ProdutoIXTEREN.FrontCartao,
                ProdutoIXTEREN.BackCartao
            )]
            [PossuiIntegracoes(
                IntegracaoAPI.BigDATA,
                IntegracaoAPI.ValviVexAPI
            )]
            VALVIVEX,

            /// <summary>
            /// The theme string LARCACONSIG matches neither the display name nor a pattern shared
            /// with it, so the theme cannot be derived from the other values.
            /// </summary>
            [NomeSistema("Dalsalia Consig")]
            [Tema("LARCACONSIG")]
            [ProdutoFrontConsignado]
            [ProdutoBackConsignado]
            [ProdutoComissoes]
            [PossuiIntegracoes(
                IntegracaoAPI.SafeNota,
                IntegracaoAPI.ViaCep,
                IntegracaoAPI.UY3
            )]
            [PossuiProdutos(
                ProdutoIXTEREN.Comissoes,
                ProdutoIXTEREN.FrontConsignado,
                ProdutoIXTEREN.BackConsignado,
                ProdutoIXTEREN.ApiRela,
                ProdutoIXTEREN.ApiUy3
            )]
            LARCACONSIG,

            /// <summary>
            /// Shares the theme BRIVEREX with BRIVEREX_FGTS, so a lookup by theme finds two
            /// members.
            /// </summary>
            [NomeSistema("BriveRex - Sistema")]
            [Tema("BRIVEREX")]
            [ProdutoFrontCartao]
            [ProdutoBackCartao]
            [ProdutoComissoes]
            [ProdutoFrontFGTS]
            [ProdutoBackFGTS]
            [PossuiIntegracoes(
                IntegracaoAPI.SafeConsig,
                IntegracaoAPI.CIP_Nuclea,
                IntegracaoAPI.ConsigFacil,
                IntegracaoAPI.ZetraSoft,
                IntegracaoAPI.BMP,
                IntegracaoAPI.Cartos,
                IntegracaoAPI.ClickSign,
                IntegracaoAPI.D4Sign,
                IntegracaoAPI.Peak,
                IntegracaoAPI.Unico,
                IntegracaoAPI.UY3,
                IntegracaoAPI.NeoConsig,
                IntegracaoAPI.BigDATA,
                IntegracaoAPI.CIP,
                IntegracaoAPI.Ramam,
                IntegracaoAPI.RmsSys,
                IntegracaoAPI.QiTech,
                IntegracaoAPI.BankTools
            )]
            [PossuiProdutos(
                ProdutoIXTEREN.Comissoes,
                ProdutoIXTEREN.FrontCartao,
                ProdutoIXTEREN.BackCartao,
                ProdutoIXTEREN.FrontFGTS,
                ProdutoIXTEREN.BackFGTS,
                ProdutoIXTEREN.ApiAcesso,
                ProdutoIXTEREN.ApiRela,
                ProdutoIXTEREN.Acesso
            )]
            BRIVEREX,

            /// <summary>
            /// Passes two display names to NomeSistema; BRARENIX does the same.
            /// </summary>
            [NomeSistema("Banco Pine - Cartão Consignado", "Banco Pine - Comissões")]
            [Tema("PINE")]
            [ProdutoFrontCartao]
            [ProdutoBackCartao]
            [ProdutoComissoes]
            [ProdutoContabil]
            [PossuiIntegracoes(IntegracaoAPI.AutBank)]
            [PossuiProdutos(
                ProdutoIXTEREN.Comissoes,
                ProdutoIXTEREN.FrontCartao,
                ProdutoIXTEREN.BackCartao,
                ProdutoIXTEREN.Contabil,
                ProdutoIXTEREN.ApiRela
            )]
            PINE,

            /// <summary>
            /// Declares no PossuiIntegracoes attribute at all, unlike MITETIA, which declares an
            /// empty one.
            /// </summary>
            [NomeSistema("PH Negócios - FGTS")]
            [Tema("PH")]
            [ProdutoFrontFGTS]
            [ProdutoBackFGTS]
            [PossuiProdutos(
                ProdutoIXTEREN.BackFGTS,
                ProdutoIXTEREN.FrontFGTS
            )]
            PHNEGOCIOS,

            [NomeSistema("Brarenix Bank - FGTS", "Brarenix - Comissões")]
            [Tema("BRARENIX")]
            [ProdutoFrontFGTS]
            [ProdutoBackFGTS]
            [ProdutoComissoes]
            [PossuiProdutos(ProdutoIXTEREN.BackFGTS, ProdutoIXTEREN.FrontFGTS, ProdutoIXTEREN.Comissoes)]
            [PossuiIntegracoes(IntegracaoAPI.Unico)]
            BRARENIX,

            [NomeSistema("TeldaLia - FGTS")]
            [Tema("TELDALIA")]
            [ProdutoFrontFGTS]
            [ProdutoBackFGTS]
            [ProdutoComissoes]
            [PossuiProdutos(ProdutoIXTEREN.BackFGTS, ProdutoIXTEREN.FrontFGTS, ProdutoIXTEREN.Comissoes)]
            TELDALIA,

            [NomeSistema("TalroFen")]
            [Tema("TALROFEN")]
            [ProdutoFrontCartao]
            [ProdutoBackCartao]
            [ProdutoComissoes]
            [PossuiIntegracoes(
                IntegracaoAPI.BMP,
                IntegracaoAPI.D4Sign,
                IntegracaoAPI.Monbank,
                IntegracaoAPI.NeoConsig,
                IntegracaoAPI.CIP,
                IntegracaoAPI.ConsigFacil,
                IntegracaoAPI.NeoConsig,
                IntegracaoAPI.ZetraSoft,
                IntegracaoAPI.Unico,
                IntegracaoAPI.Serpro
            )]
            [PossuiProdutos(ProdutoIXTEREN.BackCartao, ProdutoIXTEREN.FrontCartao, ProdutoIXTEREN.Comissoes)]
            TALROFEN,

            [NomeSistema("UP - Benefícios")]
            [Tema("UP")]
            [ProdutoFrontCartao]
            [ProdutoBackCartao]
            [ProdutoComissoes]
            [PossuiIntegracoes(IntegracaoAPI.QiTech, IntegracaoAPI.QiSign)]
            [PossuiProdutos(ProdutoIXTEREN.BackCartao, ProdutoIXTEREN.FrontCartao, ProdutoIXTEREN.Comissoes)]
            UP_IXRAREX,

            /// <summary>
            /// Has only the front consignado product, with no back counterpart and no integrations
            /// attribute.
            /// </summary>
            [NomeSistema("DORVAVIK")]
            [Tema("DORVAVIK")]
            [ProdutoFrontConsignado]
            [PossuiProdutos(ProdutoIXTEREN.FrontConsignado)]
            DORVAVIK,

            /// <summary>
            /// Has no Tema attribute, an empty product list and no integrations attribute. The
            /// NomeSistema property returns "Back3" for it rather than this attribute's text.
            /// </summary>
            [NomeSistema("BelviRel")]
            [PossuiProdutos()]
            BELVIREL,

            /// <summary>
            /// Three OBMELIO tenants share the theme "OBMELIO", so the theme alone does not
            /// identify a tenant.
            /// </summary>
            [NomeSistema("OBMELIO - FGTS")]
            [Tema("OBMELIO")]
            [ProdutoComissoes]
            [ProdutoFrontFGTS]
            [ProdutoBackFGTS]
            [ProdutoContabil]
            [PossuiProdutos(
                ProdutoIXTEREN.Comissoes,
                ProdutoIXTEREN.BackFGTS,
                ProdutoIXTEREN.FrontFGTS,
                ProdutoIXTEREN.Contabil
            )]
            [PossuiIntegracoes(IntegracaoAPI.Unico)]
            OBMELIO_FGTS,

            [NomeSistema("OBMELIO - Consignado")]
            [Tema("OBMELIO")]
            [ProdutoComissoes]
            [ProdutoFrontConsignado]
            [ProdutoBackConsignado]
            [ProdutoContabil]
            [PossuiProdutos(
                ProdutoIXTEREN.Comissoes,
                ProdutoIXTEREN.BackConsignado,
                ProdutoIXTEREN.FrontConsignado,
                ProdutoIXTEREN.Contabil,
                ProdutoIXTEREN.ApiRbm
            )]
            [PossuiIntegracoes(IntegracaoAPI.Unico, IntegracaoAPI.Rbm)]
            OBMELIO_CONSIG,

            /// <summary>
            /// Unlike the other two OBMELIO members, it carries no standalone Produto marker
            /// attributes, so its products appear only in PossuiProdutos.
            /// </summary>
            [NomeSistema("OBMELIO - Cartão")]
            [Tema("OBMELIO")]
            [PossuiProdutos(
                ProdutoIXTEREN.Comissoes,
                ProdutoIXTEREN.BackCartao,
                ProdutoIXTEREN.FrontCartao,
                ProdutoIXTEREN.Contabil,
                ProdutoIXTEREN.ApiRela,
                ProdutoIXTEREN.ApiRbm,
                ProdutoIXTEREN.ApiDock
            )]
            [PossuiIntegracoes(IntegracaoAPI.Unico, IntegracaoAPI.Rbm, IntegracaoAPI.Serpro, IntegracaoAPI.Dock)]
            OBMELIO_CARTAO,

            /// <summary>
            /// Lists Acesso in PossuiProdutos without a matching marker attribute, while its two
            /// FGTS products have markers.
            /// </summary>
            [NomeSistema("BriveRex - FGTS")]
            [Tema("BRIVEREX")]
            [ProdutoFrontFGTS]
            [ProdutoBackFGTS]
            [PossuiProdutos(ProdutoIXTEREN.BackFGTS, ProdutoIXTEREN.FrontFGTS, ProdutoIXTEREN.Acesso)]
            BRIVEREX_FGTS,

            [NomeSistema("FGTS EXPRESS")]
            [Tema("FGTS_EXPRESS")]
            [PossuiProdutos(ProdutoIXTEREN.BackFGTS, ProdutoIXTEREN.FrontFGTS, ProdutoIXTEREN.Comissoes, ProdutoIXTEREN.ApiRela)]
            [PossuiIntegracoes(IntegracaoAPI.QiTech, IntegracaoAPI.Unico)]
            [ProdutoComissoes]
            [ProdutoFrontFGTS]
            [ProdutoBackFGTS]
            FGTS_EXPRESS,

            [NomeSistema("IXRAREX")]
            [Tema("IXRAREX")]
            [PossuiProdutos(ProdutoIXTEREN.FrontConsignado, ProdutoIXTEREN.BackConsignado)]
            [PossuiIntegracoes(IntegracaoAPI.Unico)]
            IXRAREX,

            /// <summary>
            /// Four BELTANO members share this theme. This one's products are the union of
            /// BELTANO_FGTS and BELTANO_CARTAO; for example, BackFGTS comes from the first and
            /// ApiRela from the second. It has no consignado products.
            /// </summary>
            [NomeSistema("BeltaNo Card")]
            [Tema("BELTANO")]
            [PossuiProdutos(ProdutoIXTEREN.BackCartao, ProdutoIXTEREN.FrontCartao, ProdutoIXTEREN.BackFGTS, ProdutoIXTEREN.FrontFGTS, ProdutoIXTEREN.Comissoes, ProdutoIXTEREN.ApiRela, ProdutoIXTEREN.ApiPeak)]
            [PossuiIntegracoes(IntegracaoAPI.Peak, IntegracaoAPI.Unico, IntegracaoAPI.Peak)]
            BELTANO,

            [NomeSistema("BeltaNo Card - FGTS")]
            [Tema("BELTANO")]
            [PossuiProdutos(ProdutoIXTEREN.BackFGTS, ProdutoIXTEREN.FrontFGTS, ProdutoIXTEREN.Comissoes, ProdutoIXTEREN.ApiPeak)]
            [PossuiIntegracoes(IntegracaoAPI.Peak, IntegracaoAPI.Unico)]
            BELTANO_FGTS,

            [NomeSistema("BeltaNo Card - Cartão")]
            [Tema("BELTANO")]
            [PossuiProdutos(ProdutoIXTEREN.BackCartao, ProdutoIXTEREN.FrontCartao, ProdutoIXTEREN.Comissoes, ProdutoIXTEREN.ApiRela, ProdutoIXTEREN.ApiPeak)]
            [PossuiIntegracoes(IntegracaoAPI.Peak, IntegracaoAPI.Unico, IntegracaoAPI.NeoConsig)]
            BELTANO_CARTAO,

            [NomeSistema("BeltaNo Card - Consignado")]
            [Tema("BELTANO")]
            [PossuiProdutos(ProdutoIXTEREN.BackConsignado, ProdutoIXTEREN.FrontConsignado, ProdutoIXTEREN.Comissoes, ProdutoIXTEREN.ApiPeak)]
            [PossuiIntegracoes(IntegracaoAPI.Peak, IntegracaoAPI.Unico, IntegracaoAPI.BigDATA, IntegracaoAPI.BMP,
                IntegracaoAPI.CIP, IntegracaoAPI.ConsigFacil, IntegracaoAPI.ClickSign, IntegracaoAPI.D4Sign, 
                IntegracaoAPI.NeoConsig, IntegracaoAPI.ZetraSoft, IntegracaoAPI.Peak, IntegracaoAPI.Ramam, IntegracaoAPI.UY3,
                IntegracaoAPI.RmsSys, IntegracaoAPI.QiTech)]
            BELTANO_CONSIG,

            [NomeSistema("MiteTia - Consignado")]
            [Tema("MITETIA")]
            [PossuiProdutos(ProdutoIXTEREN.FrontConsignado, ProdutoIXTEREN.BackConsignado)]
            [PossuiIntegracoes()]
            MITETIA,

            [NomeSistema("FGTS - Meu RENVIDOR")]
            [Tema("RENVIDOR")]
            [ProdutoFrontFGTS]
            [ProdutoBackFGTS]
            [ProdutoComissoes]
            [PossuiProdutos(ProdutoIXTEREN.BackFGTS, ProdutoIXTEREN.FrontFGTS, ProdutoIXTEREN.Comissoes)]
            [PossuiIntegracoes(IntegracaoAPI.Unico, IntegracaoAPI.QiTech)]
            RENVIDOR,

            /// <summary>
            /// Its products are the union of ZENRANIX_CARTAO and ZENRANIX_CONSIG, and all three
            /// members list the same three integrations.
            /// </summary>
            [NomeSistema("ZenraNix")]
            [Tema("ZENRANIX")]
            [PossuiProdutos(ProdutoIXTEREN.FrontCartao, ProdutoIXTEREN.BackCartao, ProdutoIXTEREN.ApiRela, ProdutoIXTEREN.Comissoes, ProdutoIXTEREN.FrontConsignado, ProdutoIXTEREN.BackConsignado)]
            [PossuiIntegracoes(IntegracaoAPI.Unico, IntegracaoAPI.BMP, IntegracaoAPI.Hbi)]
            ZENRANIX,

            [NomeSistema("ZenraNix - Cartão")]
            [Tema("ZENRANIX")]
            [PossuiProdutos(ProdutoIXTEREN.FrontCartao, ProdutoIXTEREN.BackCartao, ProdutoIXTEREN.Comissoes, ProdutoIXTEREN.ApiRela)]
            [PossuiIntegracoes(IntegracaoAPI.Unico, IntegracaoAPI.BMP, IntegracaoAPI.Hbi)]
            ZENRANIX_CARTAO,

            [NomeSistema("ZenraNix - Consignado")]
            [Tema("ZENRANIX")]
            [PossuiProdutos(ProdutoIXTEREN.FrontConsignado, ProdutoIXTEREN.BackConsignado, ProdutoIXTEREN.Comissoes)]
            [PossuiIntegracoes(IntegracaoAPI.Unico, IntegracaoAPI.BMP, IntegracaoAPI.Hbi)]
            ZENRANIX_CONSIG,


            /// <summary>
            /// The three Fentetor members use the theme DIGIMAIS, which differs from their member
            /// names. This member's products are the union of the FGTS and consignado variants
            /// below.
            /// </summary>
            [NomeSistema("Banco Fentetor+")]
            [Tema("DIGIMAIS")]
            [PossuiProdutos(ProdutoIXTEREN.BackFGTS, ProdutoIXTEREN.FrontFGTS, ProdutoIXTEREN.Comissoes, ProdutoIXTEREN.ApiCaixaFGTS, ProdutoIXTEREN.BackConsignado, ProdutoIXTEREN.FrontConsignado)]
            [PossuiIntegracoes(IntegracaoAPI.CaixaFGTS, IntegracaoAPI.Unico)]
            FENTETOR_MAIS,

            [NomeSistema("Banco Fentetor+ - Consignado")]
            [Tema("DIGIMAIS")]
            [PossuiProdutos(ProdutoIXTEREN.BackConsignado, ProdutoIXTEREN.FrontConsignado)]
            [PossuiIntegracoes(IntegracaoAPI.Unico)]
            FENTETOR_MAIS_CONSIG,

            /// <summary>
            /// The last member, so a tenant appended after it takes the next number and shifts no
            /// existing value.
            /// </summary>
            [NomeSistema("Banco Fentetor+ - FGTS")]
            [Tema("DIGIMAIS")]
            [PossuiProdutos(ProdutoIXTEREN.BackFGTS, ProdutoIXTEREN.FrontFGTS, ProdutoIXTEREN.Comissoes, ProdutoIXTEREN.ApiCaixaFGTS)]
            [PossuiIntegracoes(IntegracaoAPI.CaixaFGTS, IntegracaoAPI.Unico)]
            FENTETOR_MAIS_FGTS
        }


        /// <summary>
        /// Process-wide state shared by every caller and thread. Nothing here synchronises writes,
        /// so the last DefineCliente call wins. Until one runs, the value is the enum default, 0,
        /// which is LANLALOR.
        /// </summary>
        private static Clientes _cliente;

        /// <summary>
        /// A read-only view of the active tenant; every write goes through DefineCliente.
        /// </summary>
        public static Clientes Cliente => _cliente;

        /// <summary>
        /// Stores the value with no check, so a cast such as (Clientes)99, which C# allows, is kept
        /// as-is and then matches no named member.
        /// </summary>
        public static void DefineCliente(Clientes cliente) => _cliente = cliente;

        /// <summary>
        /// Turns a licence string into a tenant in two stages, licence to client name and then name
        /// to enum member. Each stage throws its own exception type on failure.
        /// </summary>
        public static void DefineCliente(string licenca)
        {
            // An ArgumentException here means no client name could be read from the licence at
            // all.
            if(!TELVOVIO.Token.Infraestrutura.TokenService.TryExtractClientName(licenca, out string nome))
                throw new ArgumentException("Impossível encontrar cliente com a licença informada.", nameof(licenca));
    
            // A NotImplementedException here means a name was read but matches no Clientes member,
            // so a new tenant licence fails at this point until a member is added.
            if (!nome.TryParseCliente(out Clientes? cliente))
                throw new NotImplementedException($"Cliente desconhecido {nome}");
    
            // Assignment comes last, so a call that throws at either earlier step leaves the
            // previously active tenant in place.
            _cliente = cliente.Value;
        }

        /// <summary>
        /// This name does not come from the NomeSistema attribute on the enum members. Only two
        /// tenants differ from the fallback, and every other tenant, including unknown values, gets
        /// "LanlaLor".
        /// </summary>
        public static string NomeSistema
        {
            // Reads Cliente on every access, so the result follows any later DefineCliente call.
            get
            {
                switch(Cliente)
                {
                    case Clientes.MEUWELBELOR:
                        return "ZALRADOR";
                    case Clientes.BELVIREL:
                        return "Back3";
                    default:
                        return "LanlaLor";
                }
            }
        }

        /// <summary>
        /// A settable integer with no link to Cliente or to the enum attributes; until something
        /// assigns it, it holds 0.
        /// </summary>
        public static int TipoProduto { get; set; }

        /// <summary>
        /// Compares against the current tenant only. With no prior DefineCliente call,
        /// Is(Clientes.LANLALOR) is true.
        /// </summary>
        public static bool Is(Clientes cliente) => Cliente == cliente;

        /// <summary>
        /// Behaves exactly like Any; only the name and the Obsolete warning differ.
        /// </summary>
        [Obsolete("Usar Sigla.Any")]
        public static bool Has(params Clientes[] clientes) => clientes.Any(c => c == Cliente);

        /// <summary>
        /// True when the active tenant equals any argument. For example, with PINE active,
        /// Any(PINE, UP_IXRAREX) is true. Calling it with no arguments passes an empty array and
        /// returns false, and passing a null array makes Enumerable.Any throw
        /// ArgumentNullException.
        /// </summary>
        public static bool Any(params Clientes[] clientes) => clientes.Any(c => c == Cliente);

        /// <summary>
        /// Reads the field directly, which gives the same value as Cliente, and asks the tenant's
        /// PossuiProduto extension whether the product applies.
        /// </summary>
        public static bool HasProduct(ProdutoIXTEREN produto) => _cliente.PossuiProduto(produto);

        /// <summary>
        /// Same pattern as HasProduct, but for integrations, through the PossuiIntegracao extension
        /// on the active tenant.
        /// </summary>
        public static bool HasIntegration(IntegracaoAPI integracao) => _cliente.PossuiIntegracao(integracao);
    }
}
