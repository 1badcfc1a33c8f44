/*
 * Creates WPF windows for named views and tracks each one it creates in a dictionary keyed by a
 * fresh Guid that is also stored in the window's Tag. Each Show method builds a window, gets the
 * view from the imported ViewFactory, binds the context, sizes the window, attaches an owner when
 * the owner Guid is in the catalog, then applies layout and position. Closing handlers let
 * IClosingHandlerViewModel contexts veto closing, drop the window from the catalog and dispose a
 * disposable view context. Callers keep the Guid to activate or close a window later, or to name
 * it as owner of another.
 */
using System;
using System.Collections.Generic;
using System.Windows.Controls;
using System.Windows;
using Velvator.Controls;
using System.ComponentModel;
using Microsoft.Practices.Prism.MefExtensions.Modularity;
using System.ComponentModel.Composition;

namespace Velvator.Shared
{
    [Export(typeof(IUIViewService))]
    public class UIViewService : IUIViewService
    {
        /// <summary>
        /// Filled by MEF property injection, so it is null until composition; every Show overload
        /// dereferences it.
        /// </summary>
        [Import(typeof(ViewFactory))]
        public ViewFactory ViewFactory
        {
            get;
            set;
        }

        /// <summary>
        /// Maps view Guid to window; entries come from CreateNewWindow or AddToCatalog and leave on
        /// close, deactivation or RemoveFromCatalog.
        /// </summary>
        private IDictionary<Guid, Window> windowsCatalog = new Dictionary<Guid, Window>();
        
        public UIViewService()
        {
        }

        #region IViewService Members

        /// <summary>
        /// Does nothing; only the generic overloads open windows.
        /// </summary>
        public void ShowView(string viewName)
        {
        }

        public void ShowDialogView<T>(string viewName, T context, ViewPosition position, ViewLayout layout, Guid ownerID, int width = 0, int height = 0)
        {
         
            var window = CreateNewWindow(viewName);;
            var view = this.ViewFactory.GetView(viewName);

            // Contexts implementing IViewIdData learn their window's Guid, which they can later
            // pass to CloseDialogView or use as an ownerID; the title also comes from the context.
            if (context is IViewIdData)
            {
                ((IViewIdData)context).ViewID = (Guid)window.Tag;
                window.Title = ((IViewIdData) context).ViewTitle;
            }

            view.DataContext = context;

            window.Content = view;
            // Defaults are 600 by 500; a positive width or height overrides each separately, so
            // width 800 and height 0 gives 800 by 500.
            window.Width = 600;
            window.Height = 500;
            if (width > 0)
                window.Width = width;
            if (height > 0)
                window.Height = height;

            Window owner;
            // An ownerID not in the catalog, including Guid.Empty, leaves the window unowned.
            bool isOwned = windowsCatalog.TryGetValue(ownerID, out owner );
            if (isOwned)
            {
                window.Owner = owner;
                // With no explicit width, an owned dialog takes its owner's width instead of 600.
                if (width == 0)
                    window.Width = owner.Width;
            }

            // Position is set before layout here, so RightLowerScreen uses the size from before
            // any layout change; the non-modal ShowView uses the reverse order.
            SetWindowPosition(position, window);
            SetWindowLayout(layout, window);

            // Blocks until the dialog closes.
            window.ShowDialog();
        }

        /// <summary>
        /// Same as the owner overload but never sets an owner, so the 600 default width always
        /// holds unless width is given.
        /// </summary>
        public void ShowDialogView<T>(string viewName, T context, ViewPosition position, ViewLayout layout, int width = 0, int height = 0)
        {

            var window = CreateNewWindow(viewName); ;
            var view = this.ViewFactory.GetView(viewName);

            if (context is IViewIdData)
            {
                ((IViewIdData)context).ViewID = (Guid)window.Tag;
                window.Title = ((IViewIdData)context).ViewTitle;
            }

            view.DataContext = context;

            window.Content = view;
            window.Width = 600;
            window.Height = 500;
            if (width > 0)
                window.Width = width;
            if (height > 0)
                window.Height = height;

            SetWindowPosition(position, window);
            SetWindowLayout(layout, window);

            window.ShowDialog();
        }


        /// <summary>
        /// Non-modal shortcut with no owner and manual closing.
        /// </summary>
        public void ShowView<T>(string viewName, T context, ViewPosition position, ViewLayout layout, int width = 0, int height = 0)
        {
            this.ShowView<T>(viewName, context, position, layout, Guid.Empty, ViewClosingModeEnum.Manual,width, height);            
        }

        public void ShowView<T>(string viewName, T context, ViewPosition position, ViewLayout layout, Guid ownerID, 
                                ViewClosingModeEnum closingMode, int width = 0, int height = 0)
        {
            var window = CreateNewWindow(viewName);
            var view = this.ViewFactory.GetView(viewName);

            if (context is IViewIdData)
            {
                ((IViewIdData)context).ViewID = (Guid)window.Tag;
                window.Title = ((IViewIdData)context).ViewTitle;
            }

            view.DataContext = context;

            window.Content = view;
            // Unlike the dialog overloads, the starting size is the view's own Width and Height,
            // which stay NaN (automatic sizing) if the view sets none.
            window.Width = view.Width;
            window.Height = view.Height;
            
            if (width > 0)
                window.Width = width;
            if (height > 0)
                window.Height = height;

            Window owner;
            bool isOwned = windowsCatalog.TryGetValue(ownerID, out owner);
            if (isOwned)
            {
                window.Owner = owner;
            }

            // Layout runs before position here, so RightLowerScreen places the window using a
            // height set by ScreenHeight or a width set by ScreenWidth.
            SetWindowLayout(layout, window);
            SetWindowPosition(position, window);
            SetClosingMode(closingMode, window);

            // Returns at once; the window stays in the catalog until it closes.
            window.Show();
        }

        /// <summary>
        /// An unknown Guid is ignored.
        /// </summary>
        public void ActivateView(Guid viewID)
        {
            Window view;
            windowsCatalog.TryGetValue(viewID, out view);
            if (view != null)
                view.Activate();
        }

        private Window CreateNewWindow(string viewName)
        {
            Window window = new Window();
            // This Guid is both the catalog key and the Tag, which every handler reads back to
            // find the entry.
            Guid viewID = Guid.NewGuid();
            window.Tag = viewID;
            window.Closed += new EventHandler(window_Closed);
            window.Closing += new CancelEventHandler(window_Closing);
            window.Focusable = false;
            // Dictionary.Add would throw on a duplicate key, which a fresh Guid avoids.
            this.windowsCatalog.Add(viewID, window);
            return window;
        }

        /// <summary>
        /// Default and any unlisted value leave placement to WPF.
        /// </summary>
        private void SetWindowPosition(ViewPosition position, Window window)
        {
            switch (position)
            {
                case ViewPosition.Center:
                    window.WindowStartupLocation = WindowStartupLocation.CenterScreen;
                    break;
                // Puts the window 40 units in from the work area's right and bottom edges; a
                // 1080-high work area and a 500-high window gives Top 540.
                case ViewPosition.RightLowerScreen:
                    window.Top = SystemParameters.WorkArea.Height - window.Height - 40;
                    window.Left = SystemParameters.WorkArea.Width - window.Width - 40;
                    break;
                case ViewPosition.Default:
                    break;
            }
        }

        /// <summary>
        /// Custom, FixedSize and unlisted values change nothing; ScreenHeight takes the work area
        /// height while ScreenWidth takes the maximized primary screen width.
        /// </summary>
        private void SetWindowLayout(ViewLayout layout, Window window)
        {
            switch (layout)
            {
                case ViewLayout.Custom:
                    break;
                case ViewLayout.FullScreen:
                    window.WindowState = WindowState.Maximized;
                    break;
                case ViewLayout.ScreenHeight:
                    window.Height = SystemParameters.WorkArea.Height;
                    break;
                case ViewLayout.ScreenWidth:
                    window.Width = SystemParameters.MaximizedPrimaryScreenWidth;
                    break;
                case ViewLayout.FixedSize:
                    break;
                case ViewLayout.FixedSizeTopmost:
                    window.ResizeMode = ResizeMode.NoResize;
                    window.SizeToContent = SizeToContent.WidthAndHeight;
                    window.Topmost = true; // for popup dialogs
                    break;
                // The FixedSize variants lock resizing and size the window to its content, which
                // overrides the width and height set earlier.
                case ViewLayout.FixedSizeOwned:
                    window.ResizeMode = ResizeMode.NoResize;
                    window.SizeToContent = SizeToContent.WidthAndHeight;
                    break;
                case ViewLayout.FixedSizeToContent:
                    window.ResizeMode = ResizeMode.NoResize;
                    window.SizeToContent = SizeToContent.WidthAndHeight;
                    break;
                // Removes the title bar and border while keeping a resize grip.
                case ViewLayout.NoTitleFixed:
                    window.ResizeMode = ResizeMode.CanResizeWithGrip;
                    window.SizeToContent = SizeToContent.WidthAndHeight;
                    window.AllowsTransparency = false;
                    window.WindowStyle = WindowStyle.None;
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// OnLostFocus makes the window close the first time it is deactivated; Manual leaves
        /// closing to the user or to CloseDialogView.
        /// </summary>
        private void SetClosingMode(ViewClosingModeEnum closingMode, Window window)
        {
            switch (closingMode)
            {
                case ViewClosingModeEnum.Manual:
                    break;
                case ViewClosingModeEnum.OnLostFocus:
                    window.Deactivated += new EventHandler(window_Deactivated);
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Removes the catalog entry before closing, so the later window_Closed Remove finds
        /// nothing and returns false without throwing; the owner is activated first so focus goes
        /// back to it.
        /// </summary>
        void window_Deactivated(object sender, EventArgs e)
        {
            Window window = (Window)sender;

            Guid id = (Guid)((Window)sender).Tag;
            this.windowsCatalog.Remove(id);
            
            try
            {
                if (window != null)
                {
                    if (window.Owner != null)
                    {
                        window.Owner.Activate();
                    }
                    // Clearing the window's DataContext leaves the view's explicitly set
                    // DataContext in place, so window_Closed can still dispose it.
                    window.DataContext = null;
                    window.Close();
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Runs on every close path; Dictionary.Remove tolerates an entry already removed on
        /// deactivation.
        /// </summary>
        void window_Closed(object sender, EventArgs e)
        {
            Guid id = (Guid)((Window)sender).Tag;
            this.windowsCatalog.Remove(id);

            // Only UserControl content is checked, so other content types skip disposal.
            UserControl uc = ((Window)sender).Content as UserControl;

            if (uc != null)
            {
                // A disposable context is disposed with its window, so it should not be bound to
                // another view afterwards.
                IDisposable dc = (uc).DataContext as IDisposable;
                if (dc != null)
                    dc.Dispose();

                dc = null;
            }

        }
        /// <summary>
        /// When the view's DataContext is an IClosingHandlerViewModel, CanClose returning false
        /// cancels the close, including closes started by CloseDialogView or on deactivation.
        /// </summary>
        void window_Closing(object sender, CancelEventArgs e)
        {

            UserControl uc = ((Window)sender).Content as UserControl;


            if (uc != null && uc.DataContext is IClosingHandlerViewModel)
            {
                e.Cancel = !((IClosingHandlerViewModel)uc.DataContext).CanClose();
            }
        }

        /// <summary>
        /// Activates the owner before closing so focus returns there; an unknown Guid does nothing,
        /// and the catalog entry is removed by window_Closed rather than here.
        /// </summary>
        public void CloseDialogView(Guid viewID)
        {
            Window view;
            windowsCatalog.TryGetValue(viewID, out view);
            try
            {

                if (view != null)
                {
                    if (view.Owner != null)
                    {
                        view.Owner.Activate();
                    }
                    view.Close();
                }
            }
            catch (Exception ex)
            {
                throw ex;
        }
        }
        /// <summary>
        /// Registers a window created elsewhere so it can be activated, closed or used as owner; a
        /// Guid already present throws ArgumentException, and no closing handlers are attached, so
        /// the entry stays until RemoveFromCatalog.
        /// </summary>
        public void AddToCatalog(Window view,Guid viewID)
        {

            this.windowsCatalog.Add(viewID,view);

        }
        /// <summary>
        /// An unknown Guid is ignored.
        /// </summary>
        public void RemoveFromCatalog(Guid viewID)
        {
            if (this.windowsCatalog.ContainsKey(viewID))
            {
                this.windowsCatalog.Remove(viewID);
            }
        }
        #endregion
    }
}
