/*
 * Holds Exchange Web Services access data: the user, the password in plain and encrypted form, the
 * URL and the server version. Equality is by value over all five fields, with a matching hash
 * code.
 */
namespace OutlookConnector.Infrastructure.Config; 

using System;
using Microsoft.Exchange.WebServices.Data;

/// <summary>
/// Configurable EWS or Exchange access settings.
/// </summary>
public class EwsSettings
{
    #region Properties

    public string User { get; set; }

    public string Password { get; set; }

    public string EncryptedPassword { get; set; }

    public string Url { get; set; }

    public ExchangeVersion ExchangeVersion { get; set; }

    #endregion

    #region Constructor

    public EwsSettings()
    {
        // The strings start out empty instead of null. Equals and GetHashCode still handle null if
        // a property is set to null later.
        EncryptedPassword = Password = Url = User = "";
    }

    #endregion

    #region Methods

    #region Equals

    private bool Equals(EwsSettings other)
    {
        // Compares each string with string.Equals (ordinal, null-safe) and the version by enum
        // value.
        return string.Equals(User, other.User) && string.Equals(Password, other.Password) && string.Equals(EncryptedPassword, other.EncryptedPassword) && string.Equals(Url, other.Url) && ExchangeVersion == other.ExchangeVersion;
    }

    public override bool Equals(object obj)
    {
        if (ReferenceEquals(null, obj))
        {
            return false;
        }
        if (ReferenceEquals(this, obj))
        {
            return true;
        }
        // Needs the exact same runtime type, so a subclass instance never equals a base instance.
        if (obj.GetType() != GetType())
        {
            return false;
        }
        return Equals((EwsSettings) obj);
    }

    /// <summary>
    /// Combines the field hashes with a multiplier of 397; unchecked lets the products wrap on
    /// overflow. The properties are mutable, so an instance must not be changed while it is used as
    /// a hash key.
    /// </summary>
    public override int GetHashCode()
    {
        unchecked
        {
            var hashCode = (User != null ? User.GetHashCode() : 0);
            hashCode = (hashCode*397) ^ (Password != null ? Password.GetHashCode() : 0);
            hashCode = (hashCode*397) ^ (EncryptedPassword != null ? EncryptedPassword.GetHashCode() : 0);
            hashCode = (hashCode*397) ^ (Url != null ? Url.GetHashCode() : 0);
            hashCode = (hashCode*397) ^ (int) ExchangeVersion;
            return hashCode;
        }
    }
    #endregion
    #endregion
}
