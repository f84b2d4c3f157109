// Example: dotnet run example/upload.cs -- host port username password file folder name fingerprint
#:project ../src
using SFTP_LIB;

var sftp = new SFTP() { host = args[0], port = int.Parse(args[1]), username = args[2], password = args[3], hostKeyFingerprint = args[7] };
var result = await sftp.UploadFile_Async(args[4], args[5], args[6]);
Console.WriteLine(result.Success ? "Uploaded" : "Failed: " + result.Error.Message);
