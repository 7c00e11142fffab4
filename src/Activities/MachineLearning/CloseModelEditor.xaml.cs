/*
 * Editor pane for closing a model: it keeps its CloseModelBinder as the WPF DataContext, picks up
 * a new binder whenever the activity changes, saves the form's values into the activity parameters
 * when the activity is changing, and refuses validation until the session box holds text.
 */
using BelveNex.Plugins.Advanced.Activities.MachineLearning;
using BelveNex.Plugins.Advanced.Binders.MachineLearning;
using BelveNex.Plugins.UI;
using BelveNex.Resources.Plugins.Advanced;

namespace BelveNex.Plugins.Advanced.UI.Activities.MachineLearning
{
    [ActivityPresentation(Presents = typeof(CloseModelActivity))]
    public partial class CloseModelEditor : BelveNex.Plugins.UI.WPF.ActivityPropertyPane
    {
        public CloseModelEditor()
        {
            InitializeComponent();
            this.ActivityChanged += new ActivityChangedEventHandler(CloseModelEditor_ActivityChanged);
            this.ActivityChanging += new ActivityChangingEventHandler(CloseModelEditor_ActivityChanging);
            this.ActivityValidating += new ActivityValidateEventHandler(CloseModelEditor_ActivityValidating);
        }

        #region Activity Events

        void CloseModelEditor_ActivityValidating(object sender, ActivityValidateEventArgs args)
        {
            // IsValid is cleared first so that an early return on a failed check leaves the
            // activity invalid; only the last line marks it valid.
            args.IsValid = false;
            if (!Validate(this.cmbSession, !string.IsNullOrEmpty(this.cmbSession.Text), R.ErrorMissingModelName)) return;
            args.IsValid = true;
        }

        void CloseModelEditor_ActivityChanging(object sender, ActivityChangingEventArgs args)
        {
            // Binder.Save receives this pane as well as the parameters, so the form's current
            // values are written into the activity's parameter set.
            this.Binder.Save(args.Parameters, this);
        }

        void CloseModelEditor_ActivityChanged(object sender, ActivityChangedEventArgs args)
        {
            // The "as" cast stores null when the incoming binder is of another type, and the pane
            // then has no data to show.
            this.Binder = args.Binder as CloseModelBinder;
        }

        #endregion

        public CloseModelBinder Binder
        {
            // This is a hard cast, so a DataContext of any other non-null type throws
            // InvalidCastException here.
            get { return (CloseModelBinder)this.DataContext; }
            set { this.DataContext = value; }
        }
    }
}
