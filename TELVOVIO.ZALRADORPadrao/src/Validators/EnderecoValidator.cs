/*
 * Validates an address model with FluentValidation: a null model fails, and a non-null one must
 * have a CEP. Bairro and Cidade are checked only after calling their Add methods, which append
 * rules to this instance.
 */
using TELVOVIO.ZALRADORPadrao.Interfaces;
using FluentValidation;

namespace TELVOVIO.ZALRADORPadrao.Validators
{
    public class EnderecoValidator : AbstractValidator<IEnderecoModel>
    {
        public EnderecoValidator()
        {
            RuleFor(x => x).MustNotBeNull();

            When(x => x != null, () =>
            {
                this.IntanceRules();
            });
        }

        public void AddValidacaoBairro()
        {
            this.RuleFor(x => x.Bairro).IsRequired();
        }
        
        public void AddValidacaoCidade()
        {
            this.RuleFor(x => x.Cidade).IsRequired();
        }

        private void IntanceRules()
        {
            // Both 01310-100 and 01310100 match; 1310-100 fails.
            this
                .RuleFor(x => x.CEP)
                .IsRequired()
                .Matches(@"^\d{5}-?\d{3}$")
                .WithMessage("CEP precisa estar no formato 00000-000 ou 00000000.");
        }
    }
}
