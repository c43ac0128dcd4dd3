namespace GenUtil.Util.Invocation;

/// <summary>Provides a contract for the REST manager factory.</summary>
public interface IRestManagerFactory {
    /// <summary>
    /// Creates the rest manager.
    /// </summary>
    /// <returns>RestManager.</returns>
    RestManager CreateRestManager();
}
