/*
 * Checks that SFTP uploads land on a local server and that failures come back as a result with
 * Success false and the exception in Error. Each upload test writes a fresh temp file, sends it to
 * folder "tmp" under a unique name, then reads /tmp directly to compare the bytes.
 */
using System;
using System.IO;
using System.Threading.Tasks;
using SFTP_LIB;
using Xunit;

// Runs against the sshd that tests/sftp-server.sh starts; folder "tmp" is this machine's /tmp.
public class SFTPTests
{
    /// <summary>
    /// xUnit builds a new instance per test, so the fingerprint file is read for each test and must
    /// already exist.
    /// </summary>
    SFTP sftp = new SFTP() { host = "localhost", port = 2222, username = "sftpuser", password = "sftppass",
        hostKeyFingerprint = File.ReadAllText("/tmp/sftp-fingerprint").Trim() };

    static String LocalFile(String text)
    {
        var path = Path.GetTempFileName();
        File.WriteAllText(path, text);
        return path;
    }

    [Fact]
    public void UploadFile_puts_the_bytes_on_the_server()
    {
        // A Guid name keeps runs from colliding in the shared /tmp.
        var name = Guid.NewGuid() + ".txt";
        var result = sftp.UploadFile(LocalFile("blocking"), "tmp", name);
        Assert.True(result.Success);
        Assert.Null(result.Error);
        Assert.Equal("blocking", File.ReadAllText("/tmp/" + name));
    }

    [Fact]
    public async Task UploadFile_Async_puts_the_bytes_on_the_server()
    {
        var name = Guid.NewGuid() + ".txt";
        var result = await sftp.UploadFile_Async(LocalFile("async"), "tmp", name);
        Assert.True(result.Success);
        Assert.Null(result.Error);
        Assert.Equal("async", File.ReadAllText("/tmp/" + name));
    }

    [Fact]
    public void Failures_come_back_in_Error()
    {
        var missing = sftp.UploadFile("/tmp/no-such-file", "tmp", "x.txt");
        Assert.False(missing.Success);
        Assert.IsType<FileNotFoundException>(missing.Error);

        // This changes only this test's own instance, so the other tests keep the right password.
        sftp.password = "wrong";
        var denied = sftp.UploadFile(LocalFile("x"), "tmp", "x.txt");
        Assert.False(denied.Success);
        Assert.IsType<Renci.SshNet.Common.SshAuthenticationException>(denied.Error);

        // The password is still wrong here, yet a connection error is expected, so the host key
        // check must fail before authentication.
        sftp.hostKeyFingerprint = "impostor";
        Assert.IsType<Renci.SshNet.Common.SshConnectionException>(sftp.UploadFile(LocalFile("x"), "tmp", "x.txt").Error);
    }
}
