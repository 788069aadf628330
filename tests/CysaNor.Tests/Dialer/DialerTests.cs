using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using CysaNor.Dialer;
using CysaNor.Entity.Core;
using CysaNor.Log;
using CysaNor.Model;
using CysaNor.UI.Desktop.Forms;
using Xunit;

namespace CysaNor.Tests.Dialer
{
    /// <summary>
    /// The agent's telephony through the test dialer (DialerTest), with its queues and state names
    /// in MariaDB and its prompts answered by DialogAnswerer.
    /// </summary>
    [Collection("Dialer")]
    public class DialerTests
    {
        /// <summary>The dialer's log: every Debug line.</summary>
        private sealed class LogLines : List<string>, ILogger
        {
            public int IdObject1 { get; set; }
            public DateTime NowInClient { get; set; }
            public void Initialize(string pDeLogFilePath, bool pMustDeleteFile, IModelProxy pModelProxy) { }
            public void Debug(string pDeLogMessage) { Add(pDeLogMessage); }
            public void Debug(string pDeLogMessage, Type pType) { Add(pDeLogMessage); }
            public void Debug(string pDeLogMessage, Exception pException) { Add(pDeLogMessage); }
            public void Info(string pDeLogMessage) { }
            public void Info(string pDeLogMessage, Exception pException) { }
            public void Error(string pDeLogMessage) { }
            public void Error(string pDeLogMessage, Exception pException) { }
            public void Warn(string pDeLogMessage) { }
            public void Warn(string pDeLogMessage, Exception pException) { }
        }

        /// <summary>DialerTest with the name of the last call state in view.</summary>
        private sealed class ObservedDialer : DialerTest
        {
            public ObservedDialer(ILogger pLogger) : base(pLogger) { }
            public string NmCallState { get { return LastNmCallState; } }
        }

        /// <summary>The application's main form, where LoginByEx shows the queues logged into.</summary>
        private static Form ShowContainer()
        {
            Form lForm = new Form { Name = "frmContainer", ShowInTaskbar = false };
            lForm.Controls.Add(new System.Windows.Forms.Label { Name = "lblAttendGroup" });
            lForm.Show();
            return lForm;
        }

        private static void PickQueues(FrmLoginMultiCallType pForm, int[] pOutbound, int[] pInbound)
        {
            foreach (int i in pOutbound)
                DialogAnswerer.Find<System.Windows.Forms.ListBox>(pForm, "lstItemsOutbound").SetSelected(i, true);
            foreach (int i in pInbound)
                DialogAnswerer.Find<System.Windows.Forms.ListBox>(pForm, "lstItemsInbound").SetSelected(i, true);
            pForm.btnOK.PerformClick();
        }

        [Fact]
        public void AgentConnectsLogsInCallsAndPauses()
        {
            using (DialerData lData = new DialerData().AddQueue("11", "Vendas", false, "ACC11").AddQueue("12", "Cobrança", false, "ACC12").AddQueue("21", "SAC", true, "ACC21"))
            using (Form lContainer = ShowContainer())
            using (DialogAnswerer lAnswers = new DialogAnswerer())
            {
                DialerData.SetDialerState("1");
                LogLines lLog = new LogLines();
                List<string> lFormLines = new List<string>();
                bool lAnswered = false;
                DialerTest lDialer = new DialerTest(lLog)
                {
                    ModelProxy = lData.ModelProxy,
                    DataTableTelephonyState = lData.Get("TELEPHONY_STATE", "CODE_TELEPHONY_STATE"),
                    DataTablePause = lData.Get("CRM_PAUSE", "ID_PAUSE"),
                    OnDialerMessage = lFormLines.Add,
                    OnAnswered = () => lAnswered = true
                };
                try
                {
                    lAnswers.On<FrmInputBox>(f => { DialogAnswerer.Find<TextBox>(f, "txtInput").Text = "2001"; DialogAnswerer.Click(f, "btnOK"); });
                    lDialer.Connect(new DialerDTO { IdUser = lData.IdUser, IdProject = lData.IdProject, AllowMultipleOutbound = true, AllowSelectInbound = true, IsOutboundRequired = true, HasTmrVerifyAgentState = true });
                    Assert.Equal("2001", lDialer.NuExtension);

                    // Queues: newest assignment first; both outbound ones picked, no inbound.
                    lAnswers.On<FrmLoginMultiCallType>(f => PickQueues(f, new[] { 0, 1 }, new int[0]));
                    lDialer.LoginByEx();
                    Assert.Equal(new[] { "12", "11" }, lDialer.AttendGroupQueueListLogged.Select(q => q.CodeAttendGroup));
                    Assert.Equal("ACC12", lDialer.CodeAccountOnThisCall);
                    Assert.Equal("12 - Cobrança | 11 - Vendas", lContainer.Controls["lblAttendGroup"].Text);
                    Assert.Equal("sip21.local", lDialer.GetDeSipServerByIdUserAndIdProject(lData.IdUser, lData.IdProject));

                    lDialer.MakeCall(7, "5511999990000");
                    Assert.True(lAnswered);
                    lDialer.AnswerCall();
                    lDialer.HoldCall();
                    lDialer.OffHoldCall();
                    lAnswers.On<FrmConfirmMessage>(f => DialogAnswerer.Click(f, "btnYes"));
                    Assert.True(lDialer.MakeTransferCall(7, "2002"));
                    lDialer.ConfirmTransferCall();
                    lDialer.StartConference();
                    lDialer.StopConference();
                    lDialer.SendDTMF(5);
                    BindList lBinds = new BindList();
                    lBinds.Add(new Bind("ID_STATUS", 12, DbType.Int32));
                    lDialer.SetBindListForHangup(lBinds);
                    lDialer.HangUpCall();

                    // Pause with the second reason of the list.
                    lAnswers.On<FrmGetOptionDataTable>(f => { DialogAnswerer.Find<System.Windows.Forms.ListBox>(f, "lstOptions").SelectedIndex = 1; DialogAnswerer.Click(f, "btnOK"); });
                    Assert.True(lDialer.SetPauseForExecute());
                    Assert.True(lDialer.IsPaused);
                    Assert.Equal(new object[] { "P02", "Banheiro", 2, 32 }, new object[] { lDialer.CodePauseIntegration, lDialer.NmPause, lDialer.IdPause, lDialer.IdStatusCRM });
                    lDialer.FinishPause();
                    Assert.False(lDialer.IsPaused);
                    lDialer.StartPauseRedial();
                    lDialer.FinishPauseRedial();
                    Assert.False(lDialer.IsPausedByRedial);

                    // The agent state comes from the polled dialer state, shown by its name.
                    DialerData.SetDialerState("2");
                    Assert.True(DialogAnswerer.PumpUntil(() => lDialer.LastCodeAgentState == "2", 10), "agent state not polled");
                    Assert.Equal("Pós-atendimento", lDialer.GetAgentState());
                    Assert.InRange(lDialer.QtSecInACW, 0, 5);
                    lDialer.Disconnect();
                }
                finally
                {
                    DialerData.SetDialerState("1");
                    // Nothing in the dialer stops its polling timer; the test does, to leave nothing behind.
                    ((Timer)typeof(DialerBase).GetField("tmrVerifyAgentState", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(lDialer))?.Dispose();
                }

                Assert.Empty(lAnswers.Unexpected);
                Assert.Equal(0, lAnswers.Pending);
                string[] lExpected =
                {
                    "DialerTest: Conectar", "DialerTest: Discar para 5511999990000", "SetAnswer_2", "DialerTest: Atender", "DialerTest: Esperar",
                    "DialerTest: Voltar", "DialerTest: Iniciar Transferência para 2002", "DialerTest: Confirmar Transfer", "DialerTest: Iniciou conferência",
                    "DialerTest: Terminou conferência", "DialerTest: Send DTMF", "Bind: ID_STATUS - 12", "DialerTest: Desligar", "StartPause + True",
                    "FinishPause", "SetLastCodeAgentState: 2", "DialerTest: Desconectar"
                };
                List<string> lPlain = lLog.Select(l => l.Replace(" - DialerTest", "")).ToList();
                Assert.Equal(lExpected, lPlain.Where(l => lExpected.Contains(l)).Distinct());
                Assert.Equal(lPlain, lFormLines);
            }
        }

        /// <summary>
        /// The login form's choices and the queue-login dial string built from them: prefix
        /// "***#10", then each queue's code with "#0", joined by "*", and "*extension" for an
        /// external login. Closing the form without OK logs into nothing.
        /// </summary>
        [Theory]
        [InlineData(false, new[] { 1 }, new int[0], false, true, "***#1011#0")]
        [InlineData(true, new[] { 0, 1 }, new int[0], false, true, "***#1012#0*11#0")]
        [InlineData(false, new[] { 1 }, new[] { 0 }, true, true, "***#1011#0*21#0*3003")]
        [InlineData(false, new int[0], new int[0], false, false, null)]
        public void LoginDialString(bool pMultipleOutbound, int[] pOutbound, int[] pInbound, bool pExternal, bool pPressOK, string pCode)
        {
            using (DialerData lData = new DialerData().AddQueue("11", "Vendas", false, "ACC11").AddQueue("12", "Cobrança", false, "ACC12").AddQueue("21", "SAC", true, "ACC21"))
            using (Form lContainer = ShowContainer())
            using (DialogAnswerer lAnswers = new DialogAnswerer())
            {
                LogLines lLog = new LogLines();
                DialerTest lDialer = new DialerTest(lLog) { ModelProxy = lData.ModelProxy };
                lAnswers.On<FrmInputBox>(f => DialogAnswerer.Click(f, "btnOK"));
                lDialer.Connect(new DialerDTO { IdUser = lData.IdUser, IdProject = lData.IdProject, AllowMultipleOutbound = pMultipleOutbound, AllowSelectInbound = true, MustUseLoginExternal = pExternal, NuExtension = "3003", AllowCancel = true });
                if (pPressOK)
                    lAnswers.On<FrmLoginMultiCallType>(f => PickQueues(f, pOutbound, pInbound));
                else
                    lAnswers.On<FrmLoginMultiCallType>(f => f.Close());

                lDialer.LoginByEx();

                Assert.Empty(lAnswers.Unexpected);
                if (pCode == null)
                {
                    Assert.Null(lDialer.AttendGroupQueueListLogged);
                    Assert.Contains("LoginByEx_cancel - DialerTest", lLog);
                }
                else
                    Assert.Contains("LoginByEx - code:" + pCode + " - DialerTest", lLog);
            }
        }

        [Fact]
        public void LoginDialStringOver79CharactersFails()
        {
            using (DialerData lData = new DialerData())
            using (Form lContainer = ShowContainer())
            using (DialogAnswerer lAnswers = new DialogAnswerer())
            {
                for (int i = 1; i <= 4; i++)
                    lData.AddQueue(new string((char)('0' + i), 18), "Fila " + i, false, "");
                DialerTest lDialer = new DialerTest(new LogLines()) { ModelProxy = lData.ModelProxy };
                lAnswers.On<FrmInputBox>(f => DialogAnswerer.Click(f, "btnOK"));
                lDialer.Connect(new DialerDTO { IdUser = lData.IdUser, IdProject = lData.IdProject, AllowMultipleOutbound = true, AllowSelectInbound = true });
                lAnswers.On<FrmLoginMultiCallType>(f => PickQueues(f, new[] { 0, 1, 2, 3 }, new int[0]));

                Exception lError = Assert.ThrowsAny<Exception>(() => lDialer.LoginByEx());
                Assert.StartsWith("code.Length > 79: ***#10444444444444444444#0*", lError.Message);
            }
        }

        /// <summary>
        /// Agent and call state codes mapped to their names from the telephony state table; an
        /// unknown code keeps the code with the error; a call state marked for it pops up its
        /// message.
        /// </summary>
        [Theory]
        [InlineData("3", "Em pausa", "10001", "Chamando", null)]
        [InlineData("77", "77 | ", "10003", "Ocupado", "O número chamado está ocupado.")]
        [InlineData("4", "Em atendimento", "99999", "99999 | ", null)]
        public void StateNames(string pCodeAgent, string pNmAgent, string pCodeCall, string pNmCall, string pPopup)
        {
            using (DialerData lData = new DialerData())
            using (DialogAnswerer lAnswers = new DialogAnswerer())
            {
                ObservedDialer lDialer = new ObservedDialer(new LogLines()) { DataTableTelephonyState = lData.Get("TELEPHONY_STATE", "CODE_TELEPHONY_STATE") };
                List<string> lPopups = new List<string>();
                lAnswers.On<FrmShowMessageSimple>(f => { lPopups.AddRange(DialogAnswerer.Texts(f)); DialogAnswerer.Click(f, "btnOK"); });

                lDialer.SetLastCodeAgentState(pCodeAgent);
                lDialer.SetLastCodeCallState(pCodeCall);

                Assert.StartsWith(pNmAgent, lDialer.GetAgentState());
                Assert.StartsWith(pNmCall, lDialer.NmCallState);
                Assert.Equal(pPopup != null, lPopups.Contains(pPopup));
                Assert.Empty(lAnswers.Unexpected);
            }
        }
    }
}
