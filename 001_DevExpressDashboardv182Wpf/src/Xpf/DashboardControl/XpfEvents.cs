namespace DevExpress.DashboardWpf {
	public delegate void SetInitialDashboardStateWpfEventHandler(object sender, SetInitialDashboardStateWpfEventArgs e);
}
