namespace GenUtil.Util;

/// <summary>
///     CelticMap interface
/// </summary>
public interface CelticMap {
    /// <summary>
    ///     Gets the specified key.
    /// </summary>
    /// <param name="key">The key.</param>
    /// <returns>System.Object.</returns>
    object get(object key);

    /// <summary>
    ///     Puts the specified value.
    /// </summary>
    /// <param name="key">The key.</param>
    /// <param name="value">The value.</param>
    void put(string key, object value);

    /// <summary>
    ///     Sets SuccessfulStatus.
    /// </summary>
    void setSuccessfulStatus();

    /// <summary>
    ///     Sets UnSuccessfulStatus.
    /// </summary>
    /// <param name="description">The description.</param>
    void setUnSuccessfulStatus(string description);

    /// <summary>
    ///     Indicates if the execution was successful.
    /// </summary>
    /// <returns><c>true</c> if successful, <c>false</c> otherwise.</returns>
    bool isSuccessful();

    /// <summary>
    ///     Sets the description.
    /// </summary>
    /// <param name="description">The description.</param>
    void setDescription(string description);

    /// <summary>
    ///     Gets the description.
    /// </summary>
    /// <returns>System.String.</returns>
    string getDescription();
}
