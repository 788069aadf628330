using System;
using System.Diagnostics;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace CysaNor.Util {
  /// <summary>
  /// Static helpers that call Win32 for GUI resource counts and the system clock, and manage the
  /// process and its open forms.
  /// </summary>
  public class SystemUtil {
    private const Int32 VER_MAJ_WINNT5 = 5;
    private const Int32 VER_MIN_WINSVR2003 = 2;

    [DllImport("kernel32.dll", EntryPoint = "SetSystemTime", SetLastError = true)]
    private extern static bool SetSystemTime([In] ref SystemTime st);
    [DllImport("kernel32.dll", EntryPoint = "GetCurrentProcess")]
    private static extern IntPtr GetCurrentProcess();
    [DllImport("user32.dll", EntryPoint = "GetGuiResources")]
    private static extern UInt32 GetGuiResources(IntPtr hProcess, UInt32 uiFlags);

    /// <summary>
    /// Pegar a quantidades d eobjetos(handers) de janelas no processo atual
    /// </summary>
    public static int GetWindowHandlesForCurrentProcess(IntPtr hWnd) {
      // This is a pseudo-handle for the current process, so it is never closed.
      IntPtr hGUIProcess = GetCurrentProcess();
      UInt32 objectsGdi = GetGuiResources(hGUIProcess, 0);
      // Flag 0 counts GDI objects and flag 1 counts USER objects. Convert.ToInt32 throws
      // OverflowException if the sum exceeds Int32.MaxValue.
      UInt32 objectsUserGdi = GetGuiResources(hGUIProcess, 1);
      return Convert.ToInt32(objectsGdi + objectsUserGdi);
    }

    /// <summary>
    /// Pegar a quantidades d eobjetos gdi de janelas no processo atual
    /// </summary>
    public static int GetGuiResourcesGdi() {
      IntPtr hGUIProcess = GetCurrentProcess();
      UInt32 objectsGdi = GetGuiResources(hGUIProcess, 0);
      return Convert.ToInt32(objectsGdi);
    }

    /// <summary>
    /// Pegar a quantidades d eobjetos user de janelas no processo atual
    /// </summary>
    public static int GetGuiResourcesUser() {
      IntPtr hGUIProcess = GetCurrentProcess();
      UInt32 objectsUser = GetGuiResources(hGUIProcess, (uint)ResourceType.User);
      return Convert.ToInt32(objectsUser);
    }

    /// <summary>
    /// Set time to system.
    /// </summary>
    /// <param name="pDateTime">DateTime value.</param>
    /// <returns>Result of operation.</returns>
    public static bool SetSystemTime(DateTime pDateTime) {
      // Field order must match the Win32 SYSTEMTIME layout. The call reads the values as UTC,
      // ignores DayOfWeek and leaves Milliseconds at 0. It returns false when the call fails.
      SystemTime oSystemTime = new SystemTime();
      oSystemTime.Year = (Int16)pDateTime.Year;
      oSystemTime.Month = (Int16)pDateTime.Month;
      oSystemTime.Day = (Int16)pDateTime.Day;
      oSystemTime.Hour = (Int16)pDateTime.Hour;
      oSystemTime.Minute = (Int16)pDateTime.Minute;
      oSystemTime.Second = (Int16)pDateTime.Second;

      return SetSystemTime(ref oSystemTime);
    }

    /// <summary>
    /// Verifica se está rodando no Terminal Service.
    /// </summary>
    public static bool IsUsingTS() {
      OperatingSystem oSO = Environment.OSVersion;

      // True only when the system reports NT version 5.2. Every other version returns false.
      return (oSO.Platform == PlatformID.Win32NT
        && oSO.Version.Major == VER_MAJ_WINNT5
        && oSO.Version.Minor == VER_MIN_WINSVR2003);
    }

    /// <summary>
    /// No WindowsXP, reduz o uso de Memória.
    /// </summary>
    public static void SetMaxMemoryWorkingSet() {
      // Once a failure clears the flag, every later call in this process returns at once.
      if (!_enabled)
        return;

      try {
        Process currProcess = Process.GetCurrentProcess();
        // Assigning the current value back makes Windows apply the working-set limits again, which
        // trims the process's working memory.
        currProcess.MaxWorkingSet = currProcess.MaxWorkingSet;
      } catch (Exception oEx) {
        _enabled = false;
        if (IsUsingTS())
          throw oEx;
      }
    }

    /// <summary>
    /// Restart program and try End Thread And Process
    /// </summary>
    public static void RestartAndTryEndThreadAndProcess() {

      // Recupera argumentos passados na execução do programa
      string oArgsExec = string.Empty;


      string[] oArgsEnv = Environment.GetCommandLineArgs();
      // Index 0 is the executable path, so it is skipped. Arguments are joined with single spaces,
      // leaving a trailing space.
      for (int i = 1; i < oArgsEnv.Length; i++) {
        oArgsExec += QuoteArgument(oArgsEnv[i]) + " ";
      }

      // Inicia novo processo...
      Process.Start(Application.ExecutablePath, oArgsExec);

      // Finaliza as chances desse processo
      TryEndThreadAndProcess();
    }

    /// <summary>
    /// Quotes an argument so the new process receives it as a single argument.
    /// </summary>
    private static string QuoteArgument(string pArg) {
      if (pArg.Length > 0 && pArg.IndexOfAny(new char[] { ' ', '\t', '"' }) < 0)
        return pArg;

      string sResult = "\"";
      int nBackslashes = 0;
      foreach (char c in pArg) {
        if (c == '\\') {
          nBackslashes++;
          continue;
        }
        if (c == '"')
          sResult += new string('\\', nBackslashes * 2 + 1) + "\"";
        else
          sResult += new string('\\', nBackslashes) + c;
        nBackslashes = 0;
      }
      return sResult + new string('\\', nBackslashes * 2) + "\"";
    }

    /// <summary>
    /// Try End Thead and Process
    /// </summary>
    public static void TryEndThreadAndProcess() {
      // tenta fechar aplicacao:
      try {
        // Failures are swallowed so that Kill is always attempted, even if the message loop cannot
        // be ended.
        Application.ExitThread();
      } catch { }

      // Tenta fechar processo:
      try {
        Process.GetCurrentProcess().Kill();
      } catch { }
    }

    #region Gerencia Formulários

    /// <summary>
    /// Traz o form para o topo
    /// </summary>
    public static void BringFormToFront(string pNmForm) {
      Form oForm = Application.OpenForms[pNmForm];

      // Verifica a existência do form...
      if (oForm == null) {
        return;
      }

      if (oForm.InvokeRequired) {
        // Invoke blocks until the UI thread runs the call. On that thread InvokeRequired is false,
        // so the recursion stops.
        oForm.Invoke(new MethodInvoker(delegate { BringFormToFront(pNmForm); }));
      } else {
        // Toggling TopMost forces the window above other windows. It is reset afterwards so the
        // form does not stay pinned on top.
        oForm.TopMost = false;
        oForm.TopMost = true;
        oForm.BringToFront();
        oForm.TopMost = false;
      }
    }

    /// <summary>
    /// Esconde o formulário
    /// </summary>
    public static void HideForm(string pNmForm) {
      Form oForm = Application.OpenForms[pNmForm];

      // Verifica a existência do form...
      if (oForm == null) {
        return;
      }

      if (oForm.InvokeRequired) {
        oForm.Invoke(new MethodInvoker(delegate { HideForm(pNmForm); }));
      } else {
        // TopMost is cleared first so the form is not topmost when it is shown again.
        oForm.TopMost = false;
        oForm.Hide();
      }

    }

    #endregion

    #region Variáveis e Structs

    /// <summary>
    /// Liga/desliga os comandos de setar memória.
    /// </summary>
    private volatile static bool _enabled = true;

    //resource types
    private enum ResourceType {
      Gdi = 0,
      User = 1
    }

    /// <summary>
    /// Estrutura com informação de data/hora
    /// </summary>
    private struct SystemTime {
      public Int16 Year;
      public Int16 Month;
      public Int16 DayOfWeek;
      public Int16 Day;
      public Int16 Hour;
      public Int16 Minute;
      public Int16 Second;
      public Int16 Milliseconds;
    }
    #endregion
  }

}
