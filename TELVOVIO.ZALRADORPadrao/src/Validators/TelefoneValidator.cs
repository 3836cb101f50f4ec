/*
 * Validates a phone model: a null model fails, and a non-null one must have a non-empty
 * NumeroTelefone. The DDD rule is added only when AddValidacaoDDD is called on the instance.
 */
using TELVOVIO.ZALRADORPadrao.Interfaces;
using FluentValidation;

namespace TELVOVIO.ZALRADORPadrao.Validators
{
    public class TelefoneValidator : AbstractValidator<ITelefoneModel>
    {
        public TelefoneValidator()
        {
            RuleFor(x => x).MustNotBeNull();

            When(x => x != null, () =>
            {
                this.IntanceRules();
            });
        }

        public void AddValidacaoDDD()
        {
            // WithMessage here replaces the generic text that IsRequired sets.
            this
                .RuleFor(x => x.DDD)
                .IsRequired()
                .WithMessage("O DDD é obrigatório.");
        }

        private void IntanceRules()
        {
            this
                .RuleFor(x => x.NumeroTelefone)
                .IsRequired()
                .WithMessage("O número de telefone é obrigatório.");
        }
    }
}
