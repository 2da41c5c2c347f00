/*
 * Tests the /api/qz/sign endpoint through the test host. A new self-signed RSA certificate is
 * written as a PFX to Keys/private-key.pfx under the test output folder. The Base64 answer must
 * verify as a SHA-512 PKCS#1 signature of the request text under that key, and the file is deleted
 * afterwards. Other tests check for 400 without a request and for 500 with an error text when the
 * file is absent; the key path is state that all three tests share.
 */
using System.Net;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.Text;

namespace DalteRio.Tests;

[Collection("Database")]
public class QzSignTests
{
    private readonly DalteRioFactory _factory;
    private static readonly string KeyPath = Path.Combine(AppContext.BaseDirectory, "Keys", "private-key.pfx");

    public QzSignTests(DalteRioFactory factory)
    {
        _factory = factory;
    }

    [Fact]
    public async Task SignatureVerifiesWithTheCertificatesPublicKey()
    {
        using var rsa = RSA.Create(2048);
        var request = new CertificateRequest("CN=qz-test", rsa, HashAlgorithmName.SHA256, RSASignaturePadding.Pkcs1);
        // The certificate is valid from yesterday to tomorrow, and the PFX export carries its
        // private key.
        using var cert = request.CreateSelfSigned(DateTimeOffset.Now.AddDays(-1), DateTimeOffset.Now.AddDays(1));
        Directory.CreateDirectory(Path.GetDirectoryName(KeyPath)!);
        File.WriteAllBytes(KeyPath, cert.Export(X509ContentType.Pfx));
        try
        {
            var response = await _factory.CreateClient().GetAsync("/api/qz/sign?request=hello");
            var signature = Convert.FromBase64String(await response.Content.ReadAsStringAsync());

            Assert.Equal(HttpStatusCode.OK, response.StatusCode);
            // The hash here is SHA-512 although the certificate was signed with SHA-256; the two
            // are independent.
            Assert.True(rsa.VerifyData(Encoding.UTF8.GetBytes("hello"), signature, HashAlgorithmName.SHA512, RSASignaturePadding.Pkcs1));
        }
        finally
        {
            File.Delete(KeyPath);
        }
    }

    [Fact]
    public async Task MissingRequestAnswers400()
    {
        var response = await _factory.CreateClient().GetAsync("/api/qz/sign");

        Assert.Equal(HttpStatusCode.BadRequest, response.StatusCode);
    }

    [Fact]
    public async Task MissingKeyFileAnswers500()
    {
        // Deleting first keeps the outcome independent of earlier tests; File.Delete does nothing
        // if the file is already absent.
        File.Delete(KeyPath);

        var response = await _factory.CreateClient().GetAsync("/api/qz/sign?request=hello");

        Assert.Equal(HttpStatusCode.InternalServerError, response.StatusCode);
        Assert.StartsWith("Error signing message:", await response.Content.ReadAsStringAsync());
    }
}
