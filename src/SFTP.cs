/*
 * Uploads a local file to an SFTP server using connection settings held in public fields. The
 * async method only runs the synchronous upload on a thread-pool task. The server is accepted only
 * when its SHA256 fingerprint equals hostKeyFingerprint, and failures come back as a result rather
 * than an exception.
 */
using Renci.SshNet;
using System;
using System.IO;
using System.Threading.Tasks;

namespace SFTP_LIB
{
    public class SFTP
    {
        public String host = "files.example";
        public Int32 port = 22;
        public String username = "OfflineLogs";
        public String password = @"<password>";
        // The host key as ssh-keygen -l prints it after "SHA256:"; no other is trusted.
        public String hostKeyFingerprint;

        public async Task<Response_SFTP> UploadFile_Async(String FileToUpload, String FolderToUpload, String FileName)
        {

            return await Task.Run(() =>
            {
                return UploadFile(FileToUpload, FolderToUpload, FileName);
            });


        }
        public Response_SFTP UploadFile(String FileToUpload, String FolderToUpload, String FileName)
        {
            using (var client = new SftpClient(host, port, username, password))
            {
                // Attached before Connect because the host key is checked during the handshake.
                client.HostKeyReceived += (sender, e) => e.CanTrust = e.FingerPrintSHA256 == hostKeyFingerprint;
                try
                {
                    client.Connect();
                    using (var fileStream = File.OpenRead(FileToUpload))
                    {
                        // The remote path is rooted at "/": folder logs and name a.txt give
                        // /logs/a.txt.
                        client.UploadFile(fileStream, String.Format("/{0}/{1}", FolderToUpload, FileName));
                    }
                    client.Disconnect();
                }
                catch (Exception ex)
                {
                    Console.WriteLine("An exception has been caught " + ex.ToString());
                    // Failures while connecting, opening the local file or uploading all end up
                    // here.
                    return new Response_SFTP() { Error = ex, Success = false };
                }

            }
            return new Response_SFTP() { Error = null, Success = true };

        }

    }
}
