/*
 * Signs the text from the "request" query string with the RSA private key in a PFX file under the
 * app's base directory, and returns the signature as Base64 plain text over an HTTP GET endpoint.
 * On every call it reads an optional password from configuration, loads the file with key storage
 * chosen by the hosting environment, and signs the text's UTF-8 bytes using SHA-512 with PKCS#1
 * v1.5 padding. Any exception returns status 500 with its message.
 */
using System;
using System.IO;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using Microsoft.AspNetCore.Mvc;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.Hosting;

[ApiController]
[Route("api/qz")]
public class QzSignController : ControllerBase
{
    private readonly IConfiguration _configuration;
    private readonly IHostEnvironment _env;

    public QzSignController(IConfiguration configuration, IHostEnvironment env)
    {
        _configuration = configuration;
        _env = env;
    }

    [HttpGet("sign")]
    public IActionResult SignMessage([FromQuery] string request)
    {
        // A missing or empty value returns 400 before the key file is touched.
        if (string.IsNullOrEmpty(request))
        {
            return BadRequest("Missing 'request' query parameter.");
        }

        try
        {
            string certPath = Path.Combine(AppContext.BaseDirectory, "Keys", "private-key.pfx");

            // Get certificate password from configuration (can be null or empty)
            string? certPassword = _configuration["QzTray:CertificatePassword"];

            // If empty string, treat as null
            if (string.IsNullOrWhiteSpace(certPassword))
            {
                certPassword = null;
            }

            // Load certificate from file
            var flags = X509KeyStorageFlags.UserKeySet;
            // Production loads the key into the machine key store, and every other environment
            // uses the user key store.
            if (_env.IsProduction())
            {
                flags = X509KeyStorageFlags.MachineKeySet;
            }
            else
            {
                // In development, use UserKeySet so no elevated permission needed
                flags = X509KeyStorageFlags.UserKeySet;
            }

            // The PFX is reloaded on every request, and the certificate and key are disposed once
            // the response is built.
            using (var cert = new X509Certificate2(
                certPath,
                certPassword,
                flags | X509KeyStorageFlags.Exportable))
            // Get RSA private key from certificate
            using (var rsaPrivateKey = cert.GetRSAPrivateKey())
            {
                // A certificate without an RSA private key returns 500 rather than throwing.
                if (rsaPrivateKey == null)
                {
                    return StatusCode(500, "Private RSA key not found in certificate.");
                }

                // The signature covers the UTF-8 bytes of the exact query value, so any change to
                // it breaks verification.
                byte[] dataToSign = Encoding.UTF8.GetBytes(request);

                // Sign data with SHA512 and PKCS#1 padding
                byte[] signature = rsaPrivateKey.SignData(
                    dataToSign,
                    HashAlgorithmName.SHA512,
                    RSASignaturePadding.Pkcs1
                );

                string signatureBase64 = Convert.ToBase64String(signature);

                return Content(signatureBase64, "text/plain");
            }
        }
        catch (Exception ex)
        {
            return StatusCode(500, $"Error signing message: {ex.Message}");
        }
    }
}
