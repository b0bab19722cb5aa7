/*
 * Keeps reusable send buffers in two lists: free ones ready to fill, and queued ones waiting to be
 * written. A buffer is taken from the free list and filled. It is then pushed onto the queue and
 * later taken off it by index. After a write it is given back to the free list. The pool adds one
 * new buffer whenever the free list is empty, and it shrinks only when Uninitialize clears both
 * lists.
 */
using System.Collections.Generic;

namespace Assets.Core.Network
{
    public class BufPool
    {
        private readonly List<BufObject> _freeBufObjects = new List<BufObject>();

        private readonly List<BufObject> _usingBufObjects = new List<BufObject>();

        public void Initialize()
        {
        }

        /// <summary>
        /// Moves every queued buffer back to the free list and discards messages not yet written;
        /// their length and id fields are left as they were.
        /// </summary>
        public void Reset()
        {
            // Copy using buf into free bufs
            foreach (var bufObject in _usingBufObjects)
            {
                _freeBufObjects.Add(bufObject);
            }

            _usingBufObjects.Clear();
        }

        public void Uninitialize()
        {
            _freeBufObjects.Clear();
            _usingBufObjects.Clear();
        }

        public BufObject TakeFreeBuf()
        {
            if (_freeBufObjects.Count == 0)
            {
                _freeBufObjects.Add(new BufObject());
            }

            var bufObject = _freeBufObjects[0];
            _freeBufObjects.Remove(bufObject);

            return bufObject;
        }

        public void GivebackFreeBuf(BufObject bufObject)
        {
            bufObject.UseLength = 0;
            bufObject.MsgId = 0;
            _freeBufObjects.Add(bufObject);
        }

        public int GetUsingBufCount()
        {
            return _usingBufObjects.Count;
        }

        public BufObject TakeUsingBuf(int index)
        {
            var bufCount = GetUsingBufCount();
            if (index >= bufCount)
            {
                return null;
            }

            var bufObject = _usingBufObjects[index];
            _usingBufObjects.Remove(bufObject);
            return bufObject;
        }

        public void PushUsingBuf(BufObject bufObject)
        {
            _usingBufObjects.Add(bufObject);
        }
    }
}
