/*
 * Runs a console walk-through of the currency and contact-type controllers. It inserts three
 * currencies, lists them, renames one, filters by a LIKE clause, deletes one and inserts EUR a
 * second time, printing each call's result. Then it adds two contact types and lists those
 * matching a name filter.
 */
using System;
using System.Collections.Generic;

namespace ElnoZa.Example
{
	// Keeps a few currencies and contact types in the elnoza database through their controllers.
	class Program
	{
		static void Main()
		{
			DateTime today = DateTime.Today;
			CurrencyController currencies = new CurrencyController();
			foreach (Currency currency in new[] { new Currency("EUR", "Euro", today), new Currency("NOK", "Norwegian Krone", today), new Currency("PEN", "Peruvian Sol", today) })
				Console.WriteLine("Insert {0}: {1}", currency.CurrencyCode, currencies.Insert(currency, false, null));
			Print("SelectAll", currencies.SelectAll());

			// Takes the first row returned for PEN, so this line relies on the PEN insert above
			// having stored a row.
			Currency sol = currencies.Select("PEN")[0];
			sol.Name = "Peruvian Nuevo Sol";
			Console.WriteLine("Update PEN: {0}", currencies.Update(sol, false, null));
			Print("SelectWhere Name LIKE 'Peru%'", currencies.SelectWhere("Name LIKE 'Peru%'"));

			Console.WriteLine("Delete NOK: {0}", currencies.Delete(new Currency("NOK"), false, null));
			Print("SelectAll", currencies.SelectAll());

			// Prints the controller's ErrorMessage beside the result, since EUR was already
			// inserted at the start.
			Console.WriteLine("Insert EUR again: {0} ({1})", currencies.Insert(new Currency("EUR", "Euro", today), false, null), currencies.ErrorMessage);

			ContactTypeController contactTypes = new ContactTypeController();
			contactTypes.Insert(new ContactType(0, "Purchasing Agent", today), false, null);
			contactTypes.Insert(new ContactType(0, "Sales Manager", today), false, null);
			foreach (ContactType contactType in contactTypes.SelectWhere("Name LIKE '%Agent' OR Name LIKE '%Manager'"))
				Console.WriteLine("ContactType {0}: {1}", contactType.ContactTypeID, contactType.Name);
		}

		static void Print(string title, List<Currency> rows)
		{
			Console.WriteLine(title + ":");
			foreach (Currency currency in rows)
				Console.WriteLine("  {0}  {1}  {2:yyyy-MM-dd}", currency.CurrencyCode, currency.Name, currency.ModifiedDate);
		}
	}
}
