/*
 * Part of the PDS export class. Dispose releases its resources through ReleaseResources, and
 * SavePdsData writes the export data in a fixed sequence of Module1 calls.
 */
using System;
using System.Windows.Forms;

namespace SelreNo
{
    public partial class CLBExportPDS : IDisposable
    {
        #region IDispose

        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                //! GC management.
                ReleaseResources();
            }
            else
            {
                //! UnManaged.
                ReleaseResources();
            }
        }

        //! Release.
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
        #endregion

        #region private Function

        private string m_strTempDaltaFenPath;

        // Save as Data.
        private unsafe void SavePdsData()
        {
            // Old PDS data is cleared first, so the three exports after it write into an empty
            // set. The history entry is added last, against the PDS database rather than the
            // utility global.
            Module1.ClearPdsData(Module1.GetUtilGlobal());
            Module1.ExportPdsElementTypeData(Module1.GetUtilGlobal());
            Module1.ExportPdsCustomBillData(Module1.GetUtilGlobal());
            Module1.ExportPdsCustomElementTypeLog(Module1.GetUtilGlobal());
            Module1.AddPdsExportHistory(Module1.GetPdsDatabase());
        }
        #endregion

    }
}
