/*
 * Declares operations for showing, activating, closing and cataloguing views, where views are
 * named by string and identified by Guid, the same type as IViewIdData.ViewID. The Show overloads
 * differ by modality, by owner Guid and by closing mode.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;

namespace Velvator.Shared
{
    public interface IUIViewService
    {
        void ShowView(string viewName);

        void ShowDialogView<T>(string viewName, T context, ViewPosition position,
            ViewLayout layout, Guid ownerID, int width = 0, int height = 0);

        void ShowDialogView<T>(string viewName, T context, ViewPosition position,
            ViewLayout layout, int width = 0, int height = 0);
        
        void ShowView<T>(string viewName, T context, ViewPosition position,
            ViewLayout layout, int width = 0, int height = 0);

        /// <summary>
        /// Width and height default to 0 on every Show overload; only this overload takes a
        /// ViewClosingModeEnum.
        /// </summary>
        void ShowView<T>(string viewName, T context, ViewPosition position,
            ViewLayout layout, Guid ownerID, ViewClosingModeEnum closingMode, int width = 0, int height = 0);

        void ActivateView(Guid viewID);

        void CloseDialogView(Guid viewID);

        void AddToCatalog(Window view, Guid viewID);
        void RemoveFromCatalog(Guid viewID);
    }
}
