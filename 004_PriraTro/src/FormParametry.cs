/*
 * The settings grid is filled by reflection from the fields of Parametry, read with a null target,
 * and it is the only working copy while the dialog is open. The server and database combos write
 * their choice into the matching grid row. The lookup and test buttons read the connection values
 * back out of the grid, and their results are reported through the observer passed in. Nothing
 * reaches Parametry until Zapisz converts every row back to its field's type, saves, and updates
 * the autostart key.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;

namespace PriraTro
{
    /// <summary>
    /// Settings dialog: every public static field of Parametry as a name/value row, with the SQL
    /// server list, the database list and the connection test. Save writes them through
    /// Parametry.SaveParameters.
    /// </summary>
    public class FormParametry : Form
    {
        private IWatchingObject _observer;
        private DataGridView _grid = new DataGridView();
        private ComboBox _comboServers = new ComboBox();
        private ComboBox _comboDatabases = new ComboBox();

        public FormParametry(IWatchingObject observer)
        {
            _observer = observer;
            Text = "Ustawienia";
            ClientSize = new Size(520, 460);
            StartPosition = FormStartPosition.CenterParent;

            _grid.Dock = DockStyle.Fill;
            _grid.AllowUserToAddRows = false;
            _grid.RowHeadersVisible = false;
            _grid.Columns.Add("Nazwa", "Parametr");
            _grid.Columns.Add("Wartosc", "Wartość");
            _grid.Columns[0].ReadOnly = true;
            _grid.Columns[0].Width = 220;
            _grid.Columns[1].AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            foreach (FieldInfo field in typeof(Parametry).GetFields())
            {
                // Convert.ToString writes a bool as "True" or "False", which bool.Parse and
                // Convert.ChangeType accept back.
                _grid.Rows.Add(field.Name, Convert.ToString(field.GetValue(null)));
            }

            FlowLayoutPanel panel = new FlowLayoutPanel();
            panel.Dock = DockStyle.Bottom;
            panel.Height = 70;
            _comboServers.Width = 150;
            _comboDatabases.Width = 150;
            // Picking an entry copies its text into the SQL_Server or SQL_Database row, and that
            // row is what Zapisz later saves.
            _comboServers.SelectedIndexChanged += delegate { SetValue("SQL_Server", _comboServers.Text); };
            _comboDatabases.SelectedIndexChanged += delegate { SetValue("SQL_Database", _comboDatabases.Text); };
            panel.Controls.Add(Button("Serwery SQL", SzukajSerwerow));
            panel.Controls.Add(_comboServers);
            panel.Controls.Add(Button("Bazy danych", SzukajBaz));
            panel.Controls.Add(_comboDatabases);
            panel.Controls.Add(Button("Testuj połączenie", TestujPolaczenie));
            panel.Controls.Add(Button("Zapisz", Zapisz));
            panel.Controls.Add(Button("Anuluj", delegate { Close(); }));

            Controls.Add(_grid);
            Controls.Add(panel);
        }

        private static Button Button(string text, EventHandler click)
        {
            Button button = new Button();
            button.Text = text;
            button.AutoSize = true;
            button.Click += click;
            return button;
        }

        /// <summary>
        /// The grid is searched by parameter name; a name with no row gives string.Empty.
        /// </summary>
        private string GetValue(string name)
        {
            foreach (DataGridViewRow row in _grid.Rows)
            {
                if ((string)row.Cells[0].Value == name) return Convert.ToString(row.Cells[1].Value);
            }
            return string.Empty;
        }

        private void SetValue(string name, string value)
        {
            foreach (DataGridViewRow row in _grid.Rows)
            {
                if ((string)row.Cells[0].Value == name) row.Cells[1].Value = value;
            }
        }

        /// <summary>
        /// InitialCatalog stays empty for server-level calls such as listing databases.
        /// SQL_NTAuthority must read true or false in any letter case, or bool.Parse throws.
        /// </summary>
        private DatabaseConnectionParameters ConnectionParameters()
        {
            return new DatabaseConnectionParameters
            {
                Server = GetValue("SQL_Server"),
                UserID = GetValue("SQL_User"),
                Password = GetValue("SQL_Password"),
                IntegratedSecurity = bool.Parse(GetValue("SQL_NTAuthority")),
                InitialCatalog = string.Empty
            };
        }

        private void SzukajSerwerow(object sender, EventArgs e)
        {
            try
            {
                // The list is cleared first, so a failed search leaves it empty, and the failure
                // is shown in a message box.
                _comboServers.Items.Clear();
                foreach (string server in new GetSqlServers().Do())
                {
                    _comboServers.Items.Add(server);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("Nie można wyszukać serwerów SQL: " + ex.Message, Text);
            }
        }

        private void SzukajBaz(object sender, EventArgs e)
        {
            GetDatabases getDatabases = new GetDatabases();
            // This call has no try block; problems are left to GetDatabases and its observer.
            getDatabases.AddObserver(_observer);
            _comboDatabases.Items.Clear();
            foreach (string database in getDatabases.Do(ConnectionParameters()))
            {
                _comboDatabases.Items.Add(database);
            }
        }

        private void TestujPolaczenie(object sender, EventArgs e)
        {
            TestConnectionToDatabase test = new TestConnectionToDatabase();
            test.AddObserver(_observer);
            DatabaseConnectionParameters parameters = ConnectionParameters();
            // Unlike the database listing, the test connects to the database currently in the
            // SQL_Database row.
            parameters.InitialCatalog = GetValue("SQL_Database");
            test.Do(parameters);
        }

        private void Zapisz(object sender, EventArgs e)
        {
            try
            {
                // Fields are converted and set one by one. If a value fails to convert, the fields
                // set before it keep their new values in memory, but nothing is saved and the
                // dialog stays open.
                foreach (FieldInfo field in typeof(Parametry).GetFields())
                {
                    field.SetValue(null, Convert.ChangeType(GetValue(field.Name), field.FieldType));
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("Niepoprawna wartość: " + ex.Message, Text);
                return;
            }
            Parametry.SaveParameters();
            // After saving, the autostart registry key is set or removed to match StartupWithOS.
            if (Parametry.StartupWithOS)
            {
                new RunProgramWithOSstart().SetRegistryKey();
            }
            else
            {
                new RunProgramWithOSstart().DeleteRegistryKey();
            }
            Close();
        }
    }
}
