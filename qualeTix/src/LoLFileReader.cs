using System.IO;

namespace qualeTix.LoLFileReader
{
    /// <summary>
    /// 模型预览所需的三个文件
    /// </summary>
    public class ModelFileTransport
    {
        public string skl = "";
        public string skn = "";
        public string dds = "";
    }

    public struct SKNVertex
    {
        public float X;
        public float Y;
        public float Z;
    }

    /// <summary>
    /// .skn 模型文件（版本1、2）：读取顶点位置与三角形索引
    /// </summary>
    public class SKNFile
    {
        public const int Magic = 0x00112233;

        public ushort Version;
        public ushort[] Indices;
        public SKNVertex[] Vertices;

        public static SKNFile Read(string path)
        {
            using (BinaryReader reader = new BinaryReader(File.OpenRead(path)))
            {
                if (reader.ReadInt32() != Magic)
                {
                    throw new InvalidDataException(Path.GetFileName(path) + " 不是skn模型文件");
                }
                SKNFile skn = new SKNFile();
                skn.Version = reader.ReadUInt16();
                reader.ReadUInt16(); // 物体数量
                int materialCount = reader.ReadInt32();
                // 每个材质：64字节名称，起始顶点、顶点数、起始索引、索引数
                reader.BaseStream.Seek(materialCount * (64 + 4 * 4), SeekOrigin.Current);
                int indexCount = reader.ReadInt32();
                int vertexCount = reader.ReadInt32();
                skn.Indices = new ushort[indexCount];
                for (int i = 0; i < indexCount; i++)
                {
                    skn.Indices[i] = reader.ReadUInt16();
                }
                skn.Vertices = new SKNVertex[vertexCount];
                for (int i = 0; i < vertexCount; i++)
                {
                    skn.Vertices[i].X = reader.ReadSingle();
                    skn.Vertices[i].Y = reader.ReadSingle();
                    skn.Vertices[i].Z = reader.ReadSingle();
                    // 骨骼索引4字节，权重4个float，法线3个float，贴图坐标2个float
                    reader.BaseStream.Seek(4 + 4 * 4 + 3 * 4 + 2 * 4, SeekOrigin.Current);
                }
                return skn;
            }
        }
    }
}
