using System;
using System.Globalization;
using Daldevel.Cryptography;
using Daldevel.RemoteDesktopManager.Managers;
using SOLROTIA.Console.Common.Business.Helper.Log;
using SOLROTIA.Console.Common.Business.Services;

namespace SOLROTIA.Console.Common.Business.Action.Server.Keys.Regenerate.Steps;

/// <summary>
/// Holds the old and new keys for one entry and re-encrypts its values. Every method keeps the
/// value it was given when a step fails, so no failure throws out of here.
/// </summary>
internal class ReEncryptionContext<T>
{
    /// <summary>
    /// A null key makes that side a no-op: with no current key the value is treated as already
    /// plain, and with no new key it is saved decrypted.
    /// </summary>
    private readonly byte[]? currentKey;
    private readonly T originalData;
    private readonly ILogger logger;
    private readonly byte[]? newKey;

    public ReEncryptionContext(T data, byte[]? currentKey, byte[]? newKey, ILogger logger)
    {
        this.originalData = data;
        this.currentKey = currentKey;
        this.newKey = newKey;
        this.logger = logger;
    }

    /// <summary>
    /// Set by callers to name the entry in log messages, otherwise the entry's own text form is
    /// used.
    /// </summary>
    public string? DataDescription { get; set; }

    public byte[]? ReEncryptAttachment(byte[]? value, Guid attachmentId, string? connectionName)
    {
        if (value == null)
        {
            return null;
        }

        // Falls back to the raw bytes when decryption yields nothing, so encryption then wraps
        // whatever was stored.
        var decryptedValue = DecryptAttachment(value, attachmentId, connectionName) ?? value;

        return Encrypt((input, key) => Managed.EncryptWithKey(input, key), decryptedValue) ?? decryptedValue;
    }

    public string? ReEncryptSecureMessage(string? value)
    {
        if (value == null)
        {
            return null;
        }

        // Secure messages are decrypted with their own decryptor but encrypted with the plain
        // Crypto call.
        var decryptor = new SecureMessageDecryptor();

        // Decrypt applies the current key. Decrypt and Encrypt each return default on failure, so
        // the ?? falls back to the input, for example a bad ciphertext is stored back unchanged.
        var decryptedValue = Decrypt(decryptor.Decrypt, value) ?? value;

        return Encrypt(EncryptSecureMessage, decryptedValue) ?? decryptedValue;
    }

    public string? ReEncryptValueWithAdvancedEncryption(string? value)
    {
        if (value == null)
        {
            return null;
        }

        // Same fallback pattern for string values, using advanced encryption.
        var decryptedValue = Decrypt(UnsafeAdvancedEncryptionManager.AdvancedDecrypt, value) ?? value;

        return Encrypt(UnsafeAdvancedEncryptionManager.AdvancedEncrypt, decryptedValue) ?? decryptedValue;
    }

    public byte[]? ReEncryptValueWithAdvancedEncryption(byte[]? value)
    {
        if (value == null)
        {
            return null;
        }

        // Byte array overload of the same fallback pattern.
        var decryptedValue = Decrypt(UnsafeAdvancedEncryptionManager.AdvancedDecrypt, value) ?? value;

        return Encrypt(UnsafeAdvancedEncryptionManager.AdvancedEncrypt, decryptedValue) ?? decryptedValue;
    }

    public byte[]? ReEncryptValueWithCrypto(byte[]? value)
    {
        if (value == null)
        {
            return null;
        }

        // Uses the Crypto format for both sides. A value stored in another format fails to decrypt
        // and is kept as is.
        var decryptedValue = Decrypt((input, key) => Managed.DecryptWithKey(input, key), value) ?? value;

        return Encrypt((input, key) => Managed.EncryptWithKey(input, key), decryptedValue) ?? decryptedValue;
    }

    public string? ReEncryptValueWithCrypto(string? value)
    {
        if (value == null)
        {
            return null;
        }

        // Decrypts to a UTF-8 string and encrypts back to Base64, so stored strings keep their
        // text encoding.
        var decryptedValue = Decrypt((input, key) => Managed.DecryptWithKeyAsUtf8String(input, key), value) ?? value;

        return Encrypt((input, key) => Managed.EncryptWithKeyAsBase64String(input, key), decryptedValue) ?? decryptedValue;
    }

    /// <summary>
    /// Decrypts the provided encrypted value using the specified decryption function and the current encryption key.
    /// </summary>
    /// <returns>
    /// A decrypted string, or null if the decryption fails or the current key is not available.
    /// </returns>
    private ResultType? Decrypt<ResultType, InputType>(Func<InputType, byte[], ResultType> decrypt, InputType value)
    {
        // With no current key, the value is handled as plaintext by the callers.
        if (currentKey == null)
        {
            return default;
        }

        try
        {
            return decrypt(value, currentKey);
        }
        catch (Exception ex)
        {
            // Any exception is logged with the entry description, and the value is left for the
            // caller to keep.
            LogError("Unable to decrypt value: ", ex);
            return default;
        }
    }

    /// <summary>
    /// Decrypts an attachment value using the specified connection name and attachment identifier.
    /// Tries to decrypt with the Gen2 encryption mechanism, falling back to the Gen1 mechanism if needed.
    /// </summary>
    private byte[]? DecryptAttachment(byte[]? value, Guid attachmentID, string? connectionName)
    {
        // A valid cipher header means Gen2 data. Anything else is taken as Gen1 and decrypted with
        // the attachment id as salt.
        try
        {
            // Try Gen2 decryption
            return Daldevel.Cryptography.Utils.ValidateHeader(value, DataType.Cipher)
                ? currentKey == null ? null : Managed.DecryptWithKey(value, currentKey)
                : DecryptAttachmentWithSalt(value, attachmentID, connectionName);  // Fallback to Gen1 decryption
        }
        catch (DaldevelCryptoException ex)
        {
            // Only Crypto exceptions are caught here. The original bytes are returned so the
            // attachment is kept.
            LogError($"Unable to decrypt attachment from connection ({connectionName}): ", ex);
            return value;
        }
    }

    /// <summary>
    /// Decrypts the attachment using the attachment identifier as salt.
    /// </summary>
    /// <returns>
    /// The decrypted byte array, or null if decryption fails or the required parameters are not available.
    /// </returns>
    private byte[]? DecryptAttachmentWithSalt(byte[] value, Guid attachmentID, string? connectionName)
    {
        try
        {
            // The salt is the attachment id in upper-case invariant form, so the culture can never
            // change the salt.
            return UnsafeEncryptionManager.DecryptWithSalt(value, "{031DC1B0-A32B-4f53-B88B-F79361B84BEB}", attachmentID.ToString().ToUpper(CultureInfo.InvariantCulture));
        }
        catch (System.Security.Cryptography.CryptographicException ex)
        {
            // Gen1 failures raise CryptographicException instead, so they are caught separately.
            LogError($"Unable to decrypt attachment from connection ({connectionName}): ", ex);
            return value;
        }
    }

    /// <summary>
    /// Encrypts the provided value using the specified encryption function and the new encryption key.
    /// </summary>
    /// <returns>
    /// A encrypted string, or null if the encryption fails or the new key is not available.
    /// </returns>
    private ResultType? Encrypt<ResultType, InputType>(Func<InputType, byte[], ResultType> encrypt, InputType value)
    {
        // With no new key the value is kept decrypted by the callers.
        if (newKey == null)
        {
            return default;
        }

        try
        {
            return encrypt(value, newKey);
        }
        catch (Exception ex)
        {
            // On failure the caller keeps the decrypted value, so the entry may be saved
            // unencrypted.
            LogError("Unable to encrypt value: ", ex);
            return default;
        }
    }

    /// <summary>
    /// Encrypts a secure message using the new encryption key.
    /// </summary>
    /// <returns>
    /// A Base64 encoded encrypted string representation of the message.
    /// </returns>
    private string EncryptSecureMessage(string value, byte[] key)
        => Managed.EncryptWithKeyAsBase64String(value, newKey!);

    /// <summary>
    /// Falls back to the entry's ToString when no description was set.
    /// </summary>
    private string? GetDataDescription() => DataDescription ?? originalData!.ToString();

    private void LogError(string message, Exception ex)
    {
        // Logs the message with the entry first, then the exception details.
        logger.LogError($"{message} {GetDataDescription()}");
        logger.LogError(ex);
    }
}
