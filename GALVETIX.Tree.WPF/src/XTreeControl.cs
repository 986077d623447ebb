/*
 * Non-generic tree control fixed to ITreeElement items; using it raises an obsolete warning.
 */
using System;
using GALVETIX.Tree.WPF.ViewModel;

namespace GALVETIX.Tree.WPF
{
    [Obsolete("Inherit from XTreeControlGen instead with _your_ tree element object")]
    public class XTreeControl : XTreeControlGen<ITreeElement>
    {
    }
}
