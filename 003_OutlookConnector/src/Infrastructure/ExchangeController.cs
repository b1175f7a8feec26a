/*
 * Builds an ExchangeService from a user, password, URL and version. It leaves the service null
 * when any of the three strings is blank, and sets it to null and rethrows when building fails.
 */
namespace OutlookConnector.Infrastructure; 

using System;

using NLog;

using Microsoft.Exchange.WebServices.Data;
using Extensions;
/// <summary>
/// Represents the Exchange Web Controller which is used by EWS.
/// </summary>
public class ExchangeController
{
    #region  Member & Constants

    private static readonly Logger logger = LogManager.GetCurrentClassLogger();

    #endregion

    #region Properties

    /// <summary>
    /// Null means Exchange is not configured; it is replaced on every Initialize call.
    /// </summary>
    public ExchangeService ExchangeService { get; private set; }

    #endregion

    #region Public Functions

    #region Config

    public void Initialize(string user, string password, string url, ExchangeVersion exchangeVersion)
    {
        try
        {
            {
                // The log shows one asterisk per password character. A null password already
                // throws here, at Length, and goes to the catch block.
                var encryptedPassword = "";
                for (var i = 0; i < password.Length; i++)
                {
                    encryptedPassword += "*";
                }
                logger.Trace("Initialize: URL: {0}, user: {1}, encrypted pw: {2}, version: {3}", url, user, encryptedPassword, exchangeVersion);
            }

            if (user.IsNullOrWhitespace() || password.IsNullOrWhitespace() || url.IsNullOrWhitespace())
            {
                ExchangeService = null;
                logger.Info("No Exchange Credentials available. ");
                return;
            }

            var serv = new ExchangeService(exchangeVersion);
            serv.Credentials = new WebCredentials(user, password);
            // A malformed URL makes the Uri constructor throw; the catch block then clears the
            // service and rethrows.
            serv.Url = new Uri(url);
            ExchangeService = serv;
        }
        // EWS can throw different Exceptions
        catch (Exception e)
        {
            logger.WarnException("Cannot configure ExchangeService", e);
            ExchangeService = null;
            throw;
        }
    }

    #endregion
    #endregion
}
