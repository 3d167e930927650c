/*
 * Wraps a native outbound-rule record and exposes its name, prefix, priority, number lengths,
 * group links, extension ranges and routes as properties over lazily loaded fields. Routes are
 * kept in an array that is sorted by ID before enumeration, indexing or counting. Refresh and Save
 * clear the sorted flag so the next read sorts again. Save runs a batch in which
 * before_batch_upsert checks the routes, and then the rule reloads from the batch result.
 */
using static SOLLAVEX.Configuration.PhoneSystem;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;
using SOLLAVEX.Configuration.Exceptions;

namespace SOLLAVEX.Configuration.Interop
{
	internal partial class Woutboundrule : WbaseT<Woutboundrule>, OutboundRule, IOMStorable, IOMRemovable, IOMSnapshot, IEnumerable<OutboundRoute>
	{
		public static readonly ushort MaxFieldLengthName = 255;
		public static readonly ushort MaxFieldLengthPrefix = 255;
		/// <summary>
		/// Matches zero to 255 of digits, * and #, with optional whitespace on either side, so an
		/// empty string also matches.
		/// </summary>
		public static readonly String RegexPrefix = "^\\s*[0-9*#]{0,255}\\s*$";

		/// <summary>
		/// Set once sort_routes has run, and cleared after Refresh or Save, because the route array
		/// may have been reloaded.
		/// </summary>
		private bool routes_sorted = false;

		public bool Refresh() 
		{
			// Only a record with a nonzero ID is refreshed; otherwise false is returned and
			// nothing is read.
			if (ID != 0)
			{
				routes_sorted = false;
				return refresh();
			}
			else
				return false;
		}

		public void Save() 
		{
			using (var r = WBatchUpdater.SaveBatch(this, this))
			{
				// Pulls this object's state back from the batch result, then forces a re-sort of
				// the possibly reloaded routes.
				r.ReloadFromBatch(this);
				routes_sorted = false;
			}
		}
			
		public void Delete() 
		{
			using(WBatchUpdater.DeleteBatch(this, this)) {}
		}

		public Tenant GetTenant() 
		{
			return fkidtenant;
		}

		public DNRange CreateDNRange() 
		{
			return Wdnrange2rule.CreateNew(this);
		}

		override public String ToString()
		{
			return $"{base.ToString()}: {Name} - Priority={Priority} - Prefix={Prefix}";
		}

		public ExternalLine[] ExternalLines 
		{ 
			get 
			{ 
				// Always returns an empty array, and the setter discards its value.
				return Array.Empty<ExternalLine>(); 
			}
			set 
			{}
		}

		public Group[] DNGroups 
		{ 
			get 
			{
				var new_groups = list_rule2grp_fkidoutboundrule.Select(x => x.fkidgrp).ToArray();

				return new_groups; 
			}
			set 
			{ 
				// Each group is cast to Wgrp, so any other Group type throws InvalidCastException;
				// null clears the link list.
				list_rule2grp_fkidoutboundrule = value != null ? value.Select(x => ((Wgrp)x).BuildWrule2grp(this)).ToArray() : null; 
			}
		}

		public DNRange[] DNRanges
		{
			get
			{
				var r = this.list_dnrange2rule_fkidoutboundrule;

				return r;
			}
			set
			{
				this.list_dnrange2rule_fkidoutboundrule = value != null ? value.Cast<Wdnrange2rule>().ToArray() : null;
			}
		}
			

		private void sort_routes()
		{
			if (!routes_sorted)
			{
				// The check is repeated inside the lock so only one thread sorts, while the outer
				// check avoids locking once sorted.
				lock(this)
				{
					if (!routes_sorted) 
					{
                        // Skipped when the list was assigned locally, so a given order is kept;
                        // otherwise route IDs 7, 3, 0 become 0, 3, 7.
                        if (!_list_outboundroute_fkidoutboundrule.IsValueChanged)
							Array.Sort(
								list_outboundroute_fkidoutboundrule, 
								(x, y) => x.ID.CompareTo(y.ID)
							);
						routes_sorted = true;
					}
				}
			}
		}

		public System.Collections.Generic.IEnumerator<OutboundRoute> GetEnumerator()
		{
			sort_routes();
			return list_outboundroute_fkidoutboundrule.Cast<OutboundRoute>().GetEnumerator();
		}

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
			sort_routes();

            return list_outboundroute_fkidoutboundrule.GetEnumerator();
        }

		public int NumberOfRoutes 
		{
			get 
			{
				sort_routes();

				return list_outboundroute_fkidoutboundrule.Length;
			}
			set 
			{
				sort_routes();

				// The range check comes before the clamp: -1 or 101 throws, while 0 to 4 become 5.
				if (value < 0 || value > 100)
					throw new ArgumentOutOfRangeException("Must be in the range 0-100");

				if (value < 5)
					value = 5;

				if (value < list_outboundroute_fkidoutboundrule.Length)
				{
					// Because the routes were sorted first, value 5 on eight routes keeps the five
					// lowest IDs; value 7 on five routes appends two new routes owned by this
					// rule.
					list_outboundroute_fkidoutboundrule = list_outboundroute_fkidoutboundrule.Take(value).ToArray();
				}
				else if (value > list_outboundroute_fkidoutboundrule.Length)
				{
					list_outboundroute_fkidoutboundrule = list_outboundroute_fkidoutboundrule.Concat(
						Enumerable.Range(list_outboundroute_fkidoutboundrule.Length, value - list_outboundroute_fkidoutboundrule.Length).Select(x => Woutboundroute.CreateNew(this))
					).ToArray();
				}
			}
		}

		public OutboundRoute this[int idx] 
		{
			get
			{
				sort_routes();

				return list_outboundroute_fkidoutboundrule[idx];
			}
		}

		public OutboundRoute[] OutboundRoutes
		{
			get 
			{
				sort_routes();

				OutboundRoute[] r = this.list_outboundroute_fkidoutboundrule;

				return r;
			}
		}

		internal override void before_batch_upsert(PhoneSystem.WBatchUpdater update)
		{
			var wrongroutes = _list_outboundroute_fkidoutboundrule.getValue(_list_outboundroute_fkidoutboundrule__initor).Where(x => !Equals(x.fkidoutboundrule)).ToArray();
			if (wrongroutes.Any())
				throw new PropertyFormatException($"Some of OutboundRoutes are not belonging to the OutboundRule. {string.Join("\n", wrongroutes.Select(x => x.ToString()))}");

			// Routes with ID 0 are left out because new routes share it; IDs 4, 4, 0 give a set of
			// one against two routes, so this throws.
			var duplicate_routes = _list_outboundroute_fkidoutboundrule.getValue(_list_outboundroute_fkidoutboundrule__initor).Where(x => x.ID != 0).ToArray();
			if (duplicate_routes.Select(x => x.ID).ToHashSet().Count != duplicate_routes.Count())
				throw new PropertyFormatException($"OutboundRoutes contains duplicated objects");

			if (!_list_outboundroute_fkidoutboundrule.IsValueChanged)
			{
                // The loaded array goes through the saver, which saves each route and writes their
                // handles to the native rule.
                list_outboundroute_fkidoutboundrule = _list_outboundroute_fkidoutboundrule.getValue(_list_outboundroute_fkidoutboundrule__initor);
				_list_outboundroute_fkidoutboundrule.SaveNoReset(_list_outboundroute_fkidoutboundrule__saver);
            }
		}

		internal static Woutboundrule CreateNew(Wtenant owner, String name)
		{
            // Assigning 5 pads the route list with new routes owned by this rule, up to five.
            return new Woutboundrule((ParamListHolder)null) { fkidtenant = owner, name = name, NumberOfRoutes = 5 };
        }

		public String NumberLengthRanges
		{
			get 
			{
				return this.numlength;
			}
			set 
			{
				this.numlength = value;
			}
		}

		public int Priority
		{
			get 
			{
				return this.priority;
			}
			set 
			{
				this.priority = value;
			}
		}

		public String Prefix
		{
			get 
			{
				return this.masknumbers;
			}
			set 
			{
				this.masknumbers = value;
			}
		}

		public String Name
		{
			get 
			{
				return this.name;
			}
			set 
			{
				this.name = value;
			}
		}
	}
}
