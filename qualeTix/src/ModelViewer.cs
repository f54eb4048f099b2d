using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using qualeTix.LoLFileReader;

namespace qualeTix
{
    /// <summary>
    /// 模型预览：没有Direct3D，用System.Drawing从正面画出模型三角形的线框
    /// </summary>
    public class ModelViewer : Form
    {
        public SKNFile Mesh;
        string errorText = "";

        public ModelViewer(ModelFileTransport modelFile)
        {
            Text = "模型预览 - " + Path.GetFileNameWithoutExtension(modelFile.skn);
            BackColor = Program.colorBack;
            ForeColor = Program.colorFore;
            StartPosition = FormStartPosition.CenterScreen;
            SetStyle(ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw, true);
            try
            {
                Mesh = SKNFile.Read(modelFile.skn);
            }
            catch (Exception ex)
            {
                errorText = "模型文件读取失败：" + ex.Message;
            }
            Paint += ModelViewer_Paint;
        }

        private void ModelViewer_Paint(object sender, PaintEventArgs e)
        {
            if (Mesh == null || Mesh.Vertices.Length == 0)
            {
                TextRenderer.DrawText(e.Graphics, errorText, Font, ClientRectangle, ForeColor, TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter | TextFormatFlags.WordBreak);
                return;
            }
            float minX = float.MaxValue, minY = float.MaxValue, maxX = float.MinValue, maxY = float.MinValue;
            foreach (SKNVertex v in Mesh.Vertices)
            {
                minX = Math.Min(minX, v.X); maxX = Math.Max(maxX, v.X);
                minY = Math.Min(minY, v.Y); maxY = Math.Max(maxY, v.Y);
            }
            const int margin = 10;
            float scale = Math.Min((ClientSize.Width - 2 * margin) / Math.Max(maxX - minX, 1e-6f),
                                   (ClientSize.Height - 2 * margin) / Math.Max(maxY - minY, 1e-6f));
            float left = (ClientSize.Width - (maxX - minX) * scale) / 2;
            float top = (ClientSize.Height - (maxY - minY) * scale) / 2;
            PointF[] triangle = new PointF[3];
            using (Pen pen = new Pen(ForeColor))
            {
                for (int i = 0; i + 2 < Mesh.Indices.Length; i += 3)
                {
                    for (int k = 0; k < 3; k++)
                    {
                        SKNVertex v = Mesh.Vertices[Mesh.Indices[i + k] % Mesh.Vertices.Length];
                        // 正面视图，Y轴向上
                        triangle[k] = new PointF(left + (v.X - minX) * scale, top + (maxY - v.Y) * scale);
                    }
                    e.Graphics.DrawPolygon(pen, triangle);
                }
            }
        }
    }
}
