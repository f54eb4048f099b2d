using System;
using System.ComponentModel;
using System.IO;
using System.Net;
using System.Text;
using System.Windows.Forms;

namespace qualeTix
{
    public partial class qualeTixInstallerForm : Form
    {
        #region 菜单添加皮肤
        private void AddSkinToolStripMenuItem_Click(object sender, EventArgs e)
        {
            AddSkinFromDialog(backgroundWorker1_DoWorkNew);
        }

        private void AddManualToolStripMenuItem_Click(object sender, EventArgs e)
        {
            AddSkinFromDialog(backgroundWorker1_DoWorkManual);
        }

        /// <summary>
        /// 选择皮肤压缩包后与拖拽相同的处理
        /// </summary>
        private void AddSkinFromDialog(DoWorkEventHandler work)
        {
            OpenFileDialog dialog = new OpenFileDialog();
            dialog.Filter = "皮肤压缩包(*.zip;*.rar)|*.zip;*.rar";
            dialog.Multiselect = true;
            if (dialog.ShowDialog() == DialogResult.OK)
            {
                AddSkinFiles(dialog.FileNames, work);
            }
            dialog.Dispose();
        }

        /// <summary>
        /// backgroundWorker1 这一次用 work 处理，完成后恢复为 DoWorkNew；导入进行中时不改动，由拖拽处理提示忙碌
        /// </summary>
        private void AddSkinFiles(string[] files, DoWorkEventHandler work)
        {
            bool swap = !backgroundWorker1.IsBusy;
            RunWorkerCompletedEventHandler restore = null;
            restore = delegate
            {
                backgroundWorker1.RunWorkerCompleted -= restore;
                backgroundWorker1.DoWork -= work;
                backgroundWorker1.DoWork += backgroundWorker1_DoWorkNew;
            };
            if (swap)
            {
                backgroundWorker1.DoWork -= backgroundWorker1_DoWorkNew;
                backgroundWorker1.DoWork += work;
                backgroundWorker1.RunWorkerCompleted += restore;
            }
            panelDropSkin_DragDrop(this, new DragEventArgs(new DataObject(DataFormats.FileDrop, files), 0, 0, 0, DragDropEffects.All, DragDropEffects.All));
            if (swap && !backgroundWorker1.IsBusy)
            {
                restore(this, null);
            }
        }
        #endregion

        /// <summary>
        /// 备份皮肤数据库，保留以前的备份
        /// </summary>
        private void BackUPToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                Directory.CreateDirectory(ApplicationPath + ccLoLDBBackupPath);
                string backupFile = ApplicationPath + ccLoLDBBackupPath + Path.GetFileNameWithoutExtension(qualeTixDB)
                                    + "_" + DateTime.Now.ToString("yyyyMMddHHmmssfff") + Path.GetExtension(qualeTixDB);
                File.Copy(ApplicationPath + qualeTixDB, backupFile, false);
                Msg("皮肤数据已备份到：" + Environment.NewLine + backupFile);
            }
            catch (Exception ex)
            {
                Msg(TipsFileErr + Environment.NewLine + ex.Message);
            }
        }

        private void ExitToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Close();
        }

        #region Tips
        /// <summary>
        /// 获取TIPS
        /// </summary>
        private void GetTipsFromWeb()
        {
            try
            {
                WebClient client = new WebClient();
                client.Encoding = Encoding.UTF8;
                foreach (string line in client.DownloadString(TipsURL).Split(new char[] { '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries))
                {
                    tipsList.Add(line);
                }
                client.Dispose();
            }
            catch (Exception)
            {
            }
            tipCount = tipsList.Count;
        }

        private void timerTips_Tick(object sender, EventArgs e)
        {
            if (tipCount == 0) return;
            if (tipIndex >= tipCount) tipIndex = 0;
            toolStripStatusLabelTips.Text = tipsList[tipIndex];
            tipIndex++;
        }
        #endregion
    }
}
