/*
 * A protobuf-net contract for a downloaded file that carries its name, size and raw bytes as
 * fields 1, 2 and 3, with lowercase property names backed by private fields.
 */
using System.Diagnostics;
using ProtoBuf;

namespace integradorcoreterminal.Models
{
    [ProtoContract]
    public class FilesDownload
    {
        public FilesDownload()
        {
        }

        /// <summary>
        /// The ProtoMember numbers identify the fields on the wire, so renumbering them breaks
        /// reading data written with the old numbers.
        /// </summary>
        [ProtoMember(1)]
        public string name
        {
            [DebuggerNonUserCode]
            get
            {
                return this.fileName;
            }
            [DebuggerNonUserCode]
            set
            {
                this.fileName = value;
            }
        }

        /// <summary>
        /// size is stored on its own and is not computed from fileBytes, so nothing keeps the two
        /// in agreement.
        /// </summary>
        [ProtoMember(2)]
        public long size
        {
            [DebuggerNonUserCode]
            get
            {
                return this.fileSize;
            }
            [DebuggerNonUserCode]
            set
            {
                this.fileSize = value;
            }
        }

        /// <summary>
        /// fileBytes holds the array it is given, and it is null until set.
        /// </summary>
        [ProtoMember(3)]
        public byte[] fileBytes
        {
            [DebuggerNonUserCode]
            get
            {
                return this.content;
            }
            [DebuggerNonUserCode]
            set
            {
                this.content = value;
            }
        }

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string fileName;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private long fileSize;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private byte[] content;
    }
}
