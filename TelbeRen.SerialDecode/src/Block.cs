/*
 * Holds one decoded block's bytes and its bit offset and formats them as one text line; subclasses
 * may set Name and override GetPayloadText.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace TelbeRen.SerialDecode
{
    public class Block
    {
        /// <summary>
        /// Copies the bytes one by one, so later changes to the caller's array do not reach this
        /// block.
        /// </summary>
        public Block(byte[] payload)
        {
            Name = "?????";
            Payload = new byte[payload.Length];
            for (int i=0;i<payload.Length;i++)
            {
                Payload[i] = payload[i];
            }
        }

        public int BitIndex
        {
            get;
            set;
        }

        protected string Name
        {
            get;
            set;
        }

        protected byte[] Payload { get; private set; }

        public override string ToString()
        {
            // For example, the default name, BitIndex 42 and bytes 0A FF give "????? @ 000042 : 0A
            // FF".
            return Name.PadLeft(5) + " @ " + BitIndex.ToString("D6") + " : " + GetPayloadText();
        }

        protected virtual string GetPayloadText()
        {
            List<string> bytes = new List<string>();

            foreach(var item in Payload)
            {
                bytes.Add(item.ToString("X2"));
            }

            return String.Join(" ", bytes.ToArray());
        }

    }
}
