/*
 * Keeps an ordered list of bundles waiting to download, with ways to append a bundle, move one to
 * the front, or remove one. Adding a bundle to an empty list starts DownloadTask on ResourceMgr's
 * task runner. SortBundle orders bundles by ascending SuggestPrior.
 */
using System;
using UnityEngine;
using System.Collections.Generic;
using System.Collections;

namespace Assets.Core.ResMgr
{
    class SortBundle : IComparer<ResBundle>
    {
        /// <summary>
        /// Returns -1, 0 or 1 based on SuggestPrior alone; equal priorities compare as 0, so
        /// List.Sort may reorder them.
        /// </summary>
        public int Compare(ResBundle s1, ResBundle s2)
        {
            int nState = 0;
            if (s1.SuggestPrior < s2.SuggestPrior)
            {
                nState = -1;
            }
            else if (s1.SuggestPrior > s2.SuggestPrior)
            {
                nState = 1;
            }
            return nState;            
        }
    }
    
    public class LoadMgr
    {
        public bool debugSwitch = false;

        protected List<ResBundle> _loadList = new List<ResBundle>();
        public LoadMgr()
        {
        }

        public void Init(List<ResBundle> bundles)
        {
            _loadList.AddRange(bundles);
        }
        public void Clear()
        {
            _loadList.Clear();
        }

        public void start()
        {
			ResourceMgr.Instance.RunTask( DownloadTask() );
        }
        
        public float _CheckPriorProgress = 0;
        public bool _CheckPriorDone = false;
        
        public void AddRes2Load(ResBundle bnd)
        {
            _loadList.Add(bnd);
            // Only going from empty to one item starts the task; later additions just join the
            // list.
            if (_loadList.Count == 1)
            {
                start();
            }
        } 

        private IEnumerator DownloadTask()
        {                      
            yield return 0;
        }
        

        /// <summary>
        /// Moves a queued bundle to the front; a bundle that is not in the list is ignored rather
        /// than added.
        /// </summary>
        public void DownloadFirst(ResBundle bundle)
        {
            if (_loadList.Contains(bundle))
            {
                _loadList.Remove(bundle);
                _loadList.Insert(0, bundle);
            }
        }

        /// <summary>
        /// Returns the bundle if it was queued and has been removed, and null otherwise, so callers
        /// can tell the two cases apart.
        /// </summary>
        public ResBundle RemoveBundleFromDownList(ResBundle bundle)
        {
            if (_loadList.Contains(bundle))
            {                
                _loadList.Remove(bundle);
                return bundle;
            }
            return null;            
        }
    }

}
