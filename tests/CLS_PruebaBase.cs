using System;
using System.IO;
using LORVAVEX.PROCNASA.GLOBAL;
using LORVAVEX.StandIns;
using Xunit;

// The stand-ins keep static state, so no two tests may run at once.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace LORVAVEX.MINETRA.Satelites.ContaNET.Core.Tests
{
    /// <summary>Each test starts on an empty stand-in server, in a working folder of its own.</summary>
    public abstract class CLS_PruebaBase : IDisposable
    {
        protected const string SystemConnection = "Server=localhost;Database=ContaNET";
        protected const string EstuderConnection = "Server=localhost;Database=Estuder";
        private readonly string m_Folder = Directory.GetCurrentDirectory();
        protected readonly string WorkFolder = Path.Combine(Path.GetTempPath(), "contanet-" + Guid.NewGuid().ToString("N"));

        protected CLS_PruebaBase()
        {
            CLS_StandIns.Reiniciar();
            CONFIG.SystemConnectionString = SystemConnection;
            CONFIG.EstuderConnectionString = EstuderConnection;
            Directory.CreateDirectory(WorkFolder);
            Directory.SetCurrentDirectory(WorkFolder);
        }

        public void Dispose()
        {
            Directory.SetCurrentDirectory(m_Folder);
            Directory.Delete(WorkFolder, true);
        }
    }
}
