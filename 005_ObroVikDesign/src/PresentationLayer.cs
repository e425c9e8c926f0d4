/*
 * Abstract view contract for a designer: create and destroy the view, bracket updates for a
 * control id, and reflect the adding, reparenting, deleting, selecting and property changes of
 * controls, each identified by an integer id.
 */
namespace ObroVik.Design
{
    internal abstract class PresentationLayer
    {
        public abstract void CreateView();
        public abstract void DestroyView();

        public abstract void BeginUpdateView(int controlId);
        public abstract void EndUpdateView(int controlId);

        public abstract void AddControlView(string typeName, int controlId);
        public abstract void SetParentControlView(int newParentId, int controlId, int index, string collectionName);
        public abstract void DeleteControlView(int controlId, int parentId);
        public abstract void SelectControlView(int controlId, string collectionName, int itemIndex);
        public abstract void UpdateControlPropertyView(int controlId, string propName, object value);

        public abstract void UserPreferenceChanged();
    }
}
