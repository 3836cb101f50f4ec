using System;

namespace TELVOVIO.ZALRADORPadrao.Exceptions;

public static class ExceptionFactory
{
    /// <summary>
    /// Cria uma nova exception do tipo <seealso cref="T"/>.
    /// </summary>
    /// <typeparam name="T">O tipo da exception a ser criada.</typeparam>
    /// <param name="mensagem">A mensagem da exception.</param>
    /// <param name="args">Argumentos para a formatação da mensagem.</param>
    /// <returns>Nova instância da exception do tipo <seealso cref="T"/>.</returns>
    public static T Create<T>(string mensagem, params object[] args) where T : BaseBksException =>
        (T) Activator.CreateInstance(typeof(T), mensagem, args);

    /// <summary>
    /// Lança uma nova exception do tipo <seealso cref="T"/>.
    /// </summary>
    /// <typeparam name="T">O tipo da exception a ser lançada.</typeparam>
    /// <param name="exception">A exception a ser lançada.</param>
    /// <exception cref="T">Exception a ser lançada.</exception>
    public static void Throw<T>(this T exception) where T : BaseBksException => throw exception;

    /// <summary>
    /// Cria e lança uma nova exception do tipo <typeparamref name="T"/>.
    /// </summary>
    /// <typeparam name="T">O tipo da exception a ser criada e lançada.</typeparam>
    /// <param name="mensagem">A mensagem da exception.</param>
    /// <param name="args">Argumentos para a formatação da mensagem.</param>
    /// <exception cref="T">Exception a ser lançada.</exception>
    public static void ThrowWithMessage<T>(string mensagem, params object[] args) where T : BaseBksException, new() =>
        throw Create<T>(mensagem, args);

    /// <summary>
    /// Verifica se a propriedade é nula e lança uma exception do tipo <typeparamref name="T"/> se for.
    /// </summary>
    /// <typeparam name="T">O tipo da exception a ser lançada.</typeparam>
    /// <param name="obj">Objeto a ser verificado.</param>
    /// <param name="mensagem">Mensagem da exception.</param>
    /// <param name="args">Argumentos para a formatação da mensagem.</param>
    /// <exception cref="T">Exception a ser lançada.</exception>
    public static void ThrowIfNull<T>(this object obj, string mensagem, params object[] args)
        where T : BaseBksException, new()
    {
        // Only a null reference throws; empty strings and default values pass.
        if (obj == null)
            throw Create<T>(mensagem, args);
    }
}
