using System;
using System.IO;
using System.Runtime.Serialization;
using System.Windows.Forms;
using AxWMPLib;
using CysaNor.Audio.Forms;
using CysaNor.DTO;
using CysaNor.UI.Desktop.Forms;
using RSACryptoUtil;
using WMPLib;
using Xunit;

namespace CysaNor.Tests.Dialer
{
    /// <summary>
    /// Playing a call recording with FrmPlayer: from the local folder, or fetched first from the
    /// FTP server of .ci/services.d/ftp.sh (the recording host, then the gateways' copy_pending
    /// and copy_success folders).
    /// </summary>
    [Collection("Dialer")]
    public class PlayerTests
    {
        private static readonly Random random = new Random();

        /// <summary>
        /// One recording (own project and file name) of 2020-01-05: the PlayerDTO asking for it,
        /// and the local and FTP folders it can be put in. Dispose removes them all.
        /// </summary>
        private sealed class Recording : IDisposable
        {
            public readonly PlayerDTO PlayerDTO;
            private readonly string localDir = Path.Combine(Path.GetTempPath(), "player-" + Guid.NewGuid().ToString("N"));
            private readonly string project;
            /// <summary>The file name starts with the call's date, which also names its folder.</summary>
            private readonly string name = "2020-01-05-" + Guid.NewGuid().ToString("N") + ".wav";

            public Recording(bool pWithGateways, int pIdCallType)
            {
                int lIdProject;
                lock (random)
                    lIdProject = random.Next(100000, 999999);
                project = lIdProject.ToString();
                Directory.CreateDirectory(localDir);
                string lHost = DialerData.Setting("Player.FtpHost");
                string lFtp = lHost + ";" + Encrypted("Player.FtpUser") + ";" + Encrypted("Player.FtpPassword");
                if (pWithGateways)
                    lFtp += ";" + Encrypted("Player.FtpGatewayUser") + ";" + Encrypted("Player.FtpGatewayPassword");
                // The first gateway is down (nothing listens on port 1), the second is the server.
                PlayerDTO = new PlayerDTO(lFtp, pWithGateways ? "127.0.0.1:1;" + lHost : null);
                PlayerDTO.SetPlayerDTO(lIdProject, pIdCallType, new DateTime(2020, 1, 5), name, localDir, 30);
            }

            private static string Encrypted(string pKey)
            {
                return RSACryptoHelper.Encrypt(DialerData.Setting(pKey));
            }

            private static string Root(string pUser)
            {
                return Path.Combine(DialerData.Setting("Player.FtpRoot"), pUser, "atendimento");
            }

            /// <summary>Puts the recording in "local", "host", "copy_pending" or "copy_success".</summary>
            public string Place(string pWhere)
            {
                string lDir = pWhere == "local" ? localDir
                    : pWhere == "host" ? Path.Combine(Root("host"), project, "2020-01-05")
                    : Path.Combine(Root("gateway"), project, pWhere, "2020-01-05");
                Directory.CreateDirectory(lDir);
                string lContent = "RIFF " + pWhere + " " + name;
                File.WriteAllText(Path.Combine(lDir, name), lContent);
                return lContent;
            }

            public string LocalFile
            {
                get { return Path.Combine(localDir, name); }
            }

            public string HostUri
            {
                get { return "ftp://" + DialerData.Setting("Player.FtpHost") + "/atendimento/" + project + "/2020-01-05/" + name; }
            }

            public void Dispose()
            {
                foreach (string lDir in new[] { localDir, Path.Combine(Root("host"), project), Path.Combine(Root("gateway"), project) })
                    if (Directory.Exists(lDir))
                        Directory.Delete(lDir, true);
            }
        }

        /// <summary>The DTO as a WCF service hands it over, through the data contract serializer.</summary>
        private static PlayerDTO SentOverWcf(PlayerDTO pPlayerDTO)
        {
            DataContractSerializer lSerializer = new DataContractSerializer(typeof(PlayerDTO));
            using (MemoryStream lStream = new MemoryStream())
            {
                lSerializer.WriteObject(lStream, pPlayerDTO);
                lStream.Position = 0;
                return (PlayerDTO)lSerializer.ReadObject(lStream);
            }
        }

        private static AxWindowsMediaPlayer PlayerOf(FrmPlayer pForm)
        {
            return DialogAnswerer.Find<AxWindowsMediaPlayer>(pForm, "player");
        }

        /// <summary>
        /// A local recording plays at once, with no download; a type-9 call waits instead for WPF's
        /// media length to start near the end (no WPF media engine here, so it stays stopped).
        /// </summary>
        [Theory]
        [InlineData(1, WMPPlayState.wmppsPlaying)]
        [InlineData(9, WMPPlayState.wmppsStopped)]
        public void LocalRecordingPlays(int pIdCallType, WMPPlayState pState)
        {
            using (Recording lRecording = new Recording(false, pIdCallType))
            using (FrmPlayer lForm = new FrmPlayer())
            {
                lRecording.Place("local");
                PlayerDTO lPlayerDTO = SentOverWcf(lRecording.PlayerDTO);

                lForm.ShowForm(lPlayerDTO);

                Assert.False(lPlayerDTO.HasCopiedFile);
                Assert.True(lForm.Visible);
                Assert.Equal(lRecording.PlayerDTO.DeFilePath, PlayerOf(lForm).URL);
                Assert.Equal(pState, PlayerOf(lForm).playState);
                Assert.Contains("Arquivo:" + lRecording.PlayerDTO.DeFilePath, DialogAnswerer.Texts(lForm));
            }
        }

        /// <summary>
        /// A recording missing locally is fetched over FTP from where it is (the host first, then
        /// each gateway's copy_pending and copy_success folders) and then played.
        /// </summary>
        [Theory]
        [InlineData("host", false)]
        [InlineData("host", true)]
        [InlineData("copy_pending", true)]
        [InlineData("copy_success", true)]
        public void MissingRecordingIsDownloadedThenPlayed(string pWhere, bool pWithGateways)
        {
            using (Recording lRecording = new Recording(pWithGateways, 1))
            using (FrmPlayer lForm = new FrmPlayer())
            using (new DialogAnswerer())
            {
                string lContent = lRecording.Place(pWhere);

                lForm.ShowForm(lRecording.PlayerDTO);

                Assert.True(lRecording.PlayerDTO.HasCopiedFile, lRecording.PlayerDTO.DeMessage);
                Assert.Equal(lContent, File.ReadAllText(lRecording.LocalFile));
                Assert.Equal(lRecording.PlayerDTO.DeFilePath, PlayerOf(lForm).URL);
                Assert.Equal(WMPPlayState.wmppsPlaying, PlayerOf(lForm).playState);
                Assert.True(lForm.Visible);
            }
        }

        /// <summary>
        /// A recording found nowhere (or only in a gateway folder with no gateway login given) is
        /// reported with the host's address and the server's error, and nothing is played or left.
        /// </summary>
        [Theory]
        [InlineData(null, false)]
        [InlineData(null, true)]
        [InlineData("copy_pending", false)]
        public void FailedDownloadShowsItsError(string pWhere, bool pWithGateways)
        {
            using (Recording lRecording = new Recording(pWithGateways, 1))
            using (FrmPlayer lForm = new FrmPlayer())
            using (DialogAnswerer lAnswers = new DialogAnswerer())
            {
                if (pWhere != null)
                    lRecording.Place(pWhere);
                string lShown = null;
                lAnswers.On<FrmShowMessage>(f => { lShown = DialogAnswerer.Find<ListView>(f, "lvwMessageList").Items[0].Text; f.Close(); });

                lForm.ShowForm(lRecording.PlayerDTO);

                Assert.False(lRecording.PlayerDTO.HasCopiedFile);
                Assert.StartsWith("Erro ao copiar arquivo. " + lRecording.HostUri + " - ", lShown);
                Assert.Contains("550", lShown);
                Assert.Equal(lRecording.PlayerDTO.DeMessage, lShown);
                Assert.False(lForm.Visible);
                Assert.False(File.Exists(lRecording.LocalFile));
                Assert.Empty(lAnswers.Unexpected);
            }
        }
    }
}
