-- T-SQL functions that the code's SQL calls through OLE DB (see stubs/OleDb/, which translates the
-- rest of its T-SQL), given to PostgreSQL under the same names so that the SQL runs as written.

-- GETDATE(): the current local date and time, as datetime (no time zone); one value per statement.
create or replace function getdate() returns timestamp
language sql stable as $$ select statement_timestamp()::timestamp $$;

-- ISNULL(a, b): a, or b when a is null.
create or replace function isnull(a anycompatible, b anycompatible) returns anycompatible
language sql immutable as $$ select coalesce(a, b) $$;

-- DATEPART(part, d): the translator quotes the part's name (DATEPART(DW, x) -> datepart('DW', x)).
-- dw counts Sunday as 1, as SQL Server does with its default DATEFIRST 7; the other parts are
-- PostgreSQL's (year, month, day, hour, minute, second ...).
create or replace function datepart(part text, d timestamp) returns integer
language sql immutable as $$
  select case when lower(part) in ('dw', 'weekday') then extract(dow from d)::integer + 1
              else date_part(lower(part), d)::integer end
$$;
