/*
 * Uploads the files of a transfer item to a WebDAV server over HTTP or HTTPS, and hands out the
 * form, options control and options object used to configure the transfer. ProcessTransfer builds
 * one browser for the host, then walks every file of every file-set entry in order and uploads
 * each to the item's destination. Failures are caught per file, so the loop goes on. When doEvents
 * is true, each file raises a FileUploaded event, with the exception attached if the upload
 * failed. The options object, shared through Options and GetOptionsObject, picks the URL scheme.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using System.Windows.Forms;
using SimpleSend.Utils;
using SimpleSend.Utils.Network;
using SimpleSend.Forms;

namespace SimpleSend.BLL
{
    public class CWebDAVTransfer : CBaseNetworkTransfer, ITransfer
    {
        public CWebDAVTransferOptions Options
        {
            set
            {
                m_Options = value;
            }
            get
            {
                return m_Options;
            }
        }

        /// <summary>
        /// Created up front so ProcessTransfer can read UseSLL on a fresh transfer without the
        /// setter ever being called.
        /// </summary>
        private CWebDAVTransferOptions m_Options = new CWebDAVTransferOptions();

        public CWebDAVTransfer():base()
        {
            sProtocol = Constants.HTTP_PROTOCOL;
        }
        public CWebDAVTransfer(string sName, string sUserName, string sPassword, string sHost,
            CSerializedSortedDictionary<string, List<string>> dicDirectories):base(sName, sUserName, sPassword, sHost, dicDirectories)
        {
            sProtocol = Constants.HTTP_PROTOCOL;
        }

        public void ProcessTransfer(ReportProgressDelegate worker, CTransferItem item, bool doEvents, List<CFileSet> fileSets)
        {
            CWebDAVBrowser WebDAVBrowser = new CWebDAVBrowser((m_Options.UseSLL ? Constants.HTTPS_PROTOCOL : sProtocol) + this.Host, this.UserName, this.Password);
            for (int i = 0; i < item.FileSet.Items.Count; i++)
            {
                List<string> lFiles = item.FileSet.Items[i].Files;
                for (int k = 0; k < lFiles.Count; k++)
                {
                    // The try wraps a single file, so one failed upload does not stop the rest;
                    // with doEvents false such errors leave no trace.
                    try
                    {
                        WebDAVBrowser.UploadFile(lFiles[k], item.Destination, worker);
                        if (doEvents)
                        {
                            RaiseFileUploaded(this, new UploadedFileEventArgs(lFiles[k]));
                        }
                    }
                    catch (Exception e)
                    {
                        if (doEvents)
                        {
                            RaiseFileUploaded(this, new UploadedFileEventArgs(lFiles[k], e));
                        }
                    }
                }
            }
        }

        public override IComponentForm GetForm()
        {
            return CComponentFormHelper.GetForm<WebTransferForm>(this);
        }
        public override IOptionsControl GetOptionsControl()
        {
            return CComponentFormHelper.GetOptionsControl<TabPages.WebDAVTransferOptionsControl>(this);
        }
        public override COptionsObject GetOptionsObject()
        {
            return Options;
        }
    }
    public class CWebDAVTransferOptions : COptionsObject
    {
        public bool UseSLL
        {
            get
            {
                return m_bUseSLL;
            }
            set
            {
                m_bUseSLL = value;
            }
        }

        /// <summary>
        /// Defaults to true, so new options use HTTPS unless turned off.
        /// </summary>
        private bool m_bUseSLL = true;        
    }
}
