/*
 * Extension methods shared by the validators: IsRequired and MustNotBeNull attach a rule with a
 * default Portuguese message, and HandleValidationErrors logs each failure through NLog at a level
 * matching its Severity and then throws a ValidationException carrying all failures.
 * FluentValidation fills in the {PropertyName} placeholder in the message.
 */
using FluentValidation;
using FluentValidation.Results;
using NLog;

namespace TELVOVIO.ZALRADORPadrao.Validators
{
    public static class ValidatorHelpers
    {
        /// <summary>
        /// One static logger, named after this class, serves every call.
        /// </summary>
        private static readonly NLog.ILogger _logger = LogManager.GetCurrentClassLogger();

        public static IRuleBuilderOptions<T, TProperty> IsRequired<T, TProperty>(this IRuleBuilder<T, TProperty> ruleBuilder)
        {
            // NotEmpty rejects null, empty or whitespace strings and default values such as 0.
            return ruleBuilder.NotEmpty()
                .WithMessage("O campo '{PropertyName}' é de preenchimento obrigatório.");
        }
        
        public static IRuleBuilderOptions<T, TProperty> MustNotBeNull<T, TProperty>(this IRuleBuilder<T, TProperty> ruleBuilder) where TProperty : class
        {
            // The message names the validated type T, not a property; for EnderecoValidator it
            // names IEnderecoModel.
            return ruleBuilder.Must(x => x != null)
                .WithMessage(x => $"Objeto '{typeof(T).Name}' não encontrado.");
        }

        /// <summary>
        /// Throws even when result.Errors is empty, so call it only after IsValid is false.
        /// </summary>
        public static void HandleValidationErrors(this ValidationResult result)
        {
            foreach (var failure in result.Errors)
                LogValidationResult(failure);

            throw new ValidationException(result.Errors);
        }

        public static void LogValidationResult(this ValidationFailure validationFailure)
        {
            switch (validationFailure.Severity)
            {
                case Severity.Error:
                    _logger.Error("Erro na validação: {PropertyName} - {ErrorMessage}", validationFailure.PropertyName, validationFailure.ErrorMessage);
                    break;
                case Severity.Warning:
                    _logger.Warn("Alerta na validação: {PropertyName} - {ErrorMessage}", validationFailure.PropertyName, validationFailure.ErrorMessage);
                    break;
                case Severity.Info:
                    _logger.Info("Informação na validação: {PropertyName} - {ErrorMessage}", validationFailure.PropertyName, validationFailure.ErrorMessage);
                    break;
                // Any other Severity value falls back to Info with a Debug label.
                default:
                    _logger.Info("Debug validação: {PropertyName} - {ErrorMessage}", validationFailure.PropertyName, validationFailure.ErrorMessage);
                    break;
            }
        }
    }
}
