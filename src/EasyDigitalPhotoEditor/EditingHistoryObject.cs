/*
 * Plain data holder for one entry of a photo's editing history, with settable properties and a
 * constructor that gives every property a default.
 */
using System;

namespace EasyDigitalPhotoEditor
{
    public class EditingHistoryObject
    {
        public int InitParam { get; set; }

        public int IdEditingHistory { get; set; }
        public Guid IdEditingHistory_Global { get; set; }
        public int IdVirtualPhoto { get; set; }
        public DateTime EditDate { get; set; }
        public int Order { get; set; }

        public int ReselectParams { get; set; }
        public int Active { get; set; }
        public string Name { get; set; }
        public string Type { get; set; }
        public string Ver { get; set; }

        public string EditingParamsSet { get; set; }

        public DateTime LastRenderTime { get; set; }

        public int FullSizeRender { get; set; }
        public int CashMissing { get; set; }

        public EditingHistoryObject()
        {
            InitParam = 0;

            IdEditingHistory = 0;
            // Each new instance gets its own Guid, while the integer ids start at zero.
            IdEditingHistory_Global = Guid.NewGuid();
            IdVirtualPhoto = 0;
            // EditDate and LastRenderTime each read the local clock separately, so they can differ
            // by a few ticks.
            EditDate = System.DateTime.Now;
            Order = 0;
            ReselectParams = 0;
            Active = 0;
            // Strings start empty rather than null.
            Type = "";
            Name = "";
            Ver = "";
            EditingParamsSet = "";
            LastRenderTime = System.DateTime.Now;
            FullSizeRender = 0;
            CashMissing = 0;

        }

    }
}
