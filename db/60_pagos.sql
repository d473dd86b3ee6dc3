-- db/60_pagos.sql: group F, service payments and top-ups through the providers MIDAS, LN and UTD
-- (stand-ins in stubs/proveedores/). The functions that PS / PSE (CNL_DB.Inserta_Pago_Servicio_V03 and
-- the provider classes PagoServicio_MIDAS / _LN / _UTD), CRT, CPS, CUR, LTR, LTD and the start's provider
-- load (PagoServicio.Busca_Token of LN) call, and the rows they need on top of the base seed.
--
-- A sale (reg9223) is written before the provider is asked (IR9223); the provider's answer marks it
-- (U9223P): statu_9223 'X' accepted, 'T' refused; statu_prov_9223 'R' sold, 'A' refused or void;
-- respu_por_9223 keeps the provider's authorization (for LN "draw-transaction"), fecha_respu_9223 its time.
-- serial_9223 is the station's own reference of the sale (the first field of the PS frame), by which CRT,
-- CPS and the providers find it.
--
-- Seed:
--   services     reg9224p RT top-up, PS bill payment, BL lottery ticket
--   products     CLARO (top-up, MIDAS), AGUA (bill, MIDAS), ALTICE (top-up and data packages, UTD),
--                EDENORTE (bill, UTD), LOTNAC (ticket, LN); sequences SR (top-ups, doc type RT) and SS
--                (bills, doc type PS) at EST01 and EST02
--   texts        reg9229c of CLARO and LOTNAC (PSE receipt), reg9221a top-up descriptions (LTR)
--   audit        reg9224z: the audit service's last run (LUFAud; PS refuses when it is over 10 minutes old)

-- ================================================================================================
-- Tables and columns
-- ================================================================================================

-- reg9221a: the description a station's top-up detail (LTR) shows for each top-up product.
alter table reg9221a add column if not exists proveedor_9221a varchar;

-- ================================================================================================
-- PS / PSE: Inserta_Pago_Servicio_V03
-- ================================================================================================

-- LUFAud compania: when the audit service last ran.
create or replace function lufaud(p_compania varchar) returns table (ult_fecha_9224z timestamp)
language sql stable as $$
  select max(ult_fecha_9224z) from reg9224z where compania_9224z = p_compania having max(ult_fecha_9224z) is not null
$$;

-- IR9223: the sale, before the provider is asked. A document number already taken at the station
-- fails on reg9223_insert_key, and the caller tries the next one.
create or replace function ir9223(p_compania varchar, p_estacion varchar, p_sec varchar, p_doc varchar, p_fecha timestamp,
    p_tipo_doc varchar, p_statu varchar, p_proveedor varchar, p_contrato varchar, p_valor numeric, p_serial varchar,
    p_respuesta varchar, p_aceptacion varchar, p_respu_por varchar, p_fecha_respu timestamp, p_statu_prov varchar,
    p_serial_anula varchar, p_usuario varchar) returns integer
language plpgsql as $$
declare n integer;
begin
  insert into reg9223 (compania_9223, estacion_9223, sec_ps_9223, doc_ps_9223, fecha_9223, tipo_doc_9223, statu_9223,
                       proveedor_9223, contrato_9223, valor_9223, serial_9223, respuesta_9223, aceptacion_9223, respu_por_9223,
                       fecha_respu_9223, statu_prov_9223, serial_anula_prov_9223, creado_por_9223, fecha_cre_9223,
                       modifi_por_9223, fecha_mod_9223)
  values (p_compania, p_estacion, p_sec, p_doc, p_fecha, p_tipo_doc, p_statu, p_proveedor, p_contrato, p_valor, upper(p_serial),
          p_respuesta, p_aceptacion, p_respu_por, p_fecha_respu, p_statu_prov, p_serial_anula, p_usuario, getdate(), '', p_fecha);
  get diagnostics n = row_count;
  return n;
end $$;

-- U9223P compania, serial, statu, respuesta, serial_prov, statu_prov: the provider's answer on the sale.
create or replace function u9223p(p_compania varchar, p_serial varchar, p_statu varchar, p_respuesta varchar,
    p_serial_prov varchar, p_statu_prov varchar) returns integer
language plpgsql as $$
declare n integer;
begin
  update reg9223 set statu_9223 = p_statu, respuesta_9223 = p_respuesta, respu_por_9223 = p_serial_prov,
                     statu_prov_9223 = p_statu_prov, fecha_respu_9223 = getdate(), fecha_mod_9223 = getdate()
   where compania_9223 = p_compania and serial_9223 = p_serial;
  get diagnostics n = row_count;
  return n;
end $$;

-- ISRT compania, proveedor: the provider's sales inactivated (UTD's DB33); LProveedores leaves it out.
create or replace function isrt(p_compania varchar, p_proveedor varchar) returns integer
language plpgsql as $$
declare n integer;
begin
  update reg9224a set statu_9224a = 'I' where compania_9224a = p_compania and proveedor_9224a = p_proveedor;
  get diagnostics n = row_count;
  return n;
end $$;

-- L9224a_DProv compania, proveedor: the provider, whose description the notice of its inactivation names.
create or replace function l9224a_dprov(p_compania varchar, p_proveedor varchar) returns setof reg9224a
language sql stable as $$ select * from reg9224a where compania_9224a = p_compania and proveedor_9224a = p_proveedor $$;

-- I9015: the station's transaction line of a sale (also of tickets and policies): concept, the
-- provider's mark (fijo), debit or credit side, the amounts.
create or replace function i9015(p_compania varchar, p_estacion varchar, p_sec varchar, p_doc varchar, p_fecha varchar,
    p_tipo_doc varchar, p_concepto varchar, p_fijo varchar, p_d_o_c varchar, p_audito varchar, p_valor_deb numeric,
    p_valor_cre numeric, p_usuario varchar) returns integer
language plpgsql as $$
declare n integer;
begin
  insert into reg9015 (compania_9015, estacion_9015, sec_tra_9015, doc_tra_9015, fecha_9015, tipo_doc_9015, concepto_9015,
                       fijo_9015, d_o_c_9015, audito_9015, valor_deb_9015, valor_cre_9015, creado_por_9015, fecha_cre_9015)
  values (p_compania, p_estacion, p_sec, p_doc, p_fecha, p_tipo_doc, p_concepto, p_fijo, p_d_o_c, p_audito,
          p_valor_deb, p_valor_cre, p_usuario, getdate());
  get diagnostics n = row_count;
  return n;
end $$;

-- LPSE compania, proveedor: the receipt texts of a product (PSE, CPS).
create or replace function lpse(p_compania varchar, p_proveedor varchar) returns setof reg9229c
language sql stable as $$ select * from reg9229c where compania_9229c = p_compania and proveedor_9229c = p_proveedor $$;

-- I9223b compania, serial, no_trans, no_sorteo, cod_transaccion, no_ticket, boleto, numero_control, codigo_barra:
-- the lottery ticket an LN sale gave (PagoServicio_LN.Pago_Servicio; CPS reads it back with L9223b).
create or replace function i9223b(p_compania varchar, p_serial varchar, p_no_trans bigint, p_no_sorteo bigint,
    p_cod_transaccion varchar, p_no_ticket varchar, p_boleto varchar, p_numero_control varchar, p_codigo_barra varchar)
returns integer
language plpgsql as $$
declare n integer;
begin
  insert into reg9223b (compania_9223b, serial_9223b, no_trans_9223b, no_sorteo_9223b, cod_transaccion_9223b, no_ticket_9223b,
                        boleto_9223b, numero_control_9223b, codigo_barra_9223b)
  values (p_compania, upper(p_serial), p_no_trans, p_no_sorteo, p_cod_transaccion, p_no_ticket, p_boleto, p_numero_control,
          p_codigo_barra);
  get diagnostics n = row_count;
  return n;
end $$;

-- ================================================================================================
-- CRT, CPS, CUR, LTR, LTD
-- ================================================================================================

-- LRecargaXS compania, serial: the mark of the sale with this reference (CRT).
create or replace function lrecargaxs(p_compania varchar, p_serial varchar) returns table (statu_9223 varchar)
language sql stable as $$
  select statu_9223 from reg9223 where compania_9223 = p_compania and serial_9223 = upper(p_serial) order by fecha_9223 desc
$$;

-- L9223 compania, serial: the sale with this reference (CPS).
create or replace function l9223(p_compania varchar, p_serial varchar) returns setof reg9223
language sql stable as $$
  select * from reg9223 where compania_9223 = p_compania and serial_9223 = upper(p_serial) order by fecha_9223 desc
$$;

-- L9223b compania, serial: the lottery ticket an LN sale gave (CPS).
create or replace function l9223b(p_compania varchar, p_serial varchar) returns setof reg9223b
language sql stable as $$ select * from reg9223b where compania_9223b = p_compania and serial_9223b = upper(p_serial) $$;

-- LU10Recarga compania, estacion: the station's last ten sales with their sequence's name (CUR).
create or replace function lu10recarga(p_compania varchar, p_estacion varchar)
returns table (fecha_9223 timestamp, sec_ps_9223 varchar, doc_ps_9223 varchar, tipo_doc_9223 varchar, statu_9223 varchar,
               proveedor_9223 varchar, contrato_9223 varchar, valor_9223 numeric, descr_0005 varchar)
language sql stable as $$
  select r.fecha_9223, r.sec_ps_9223, r.doc_ps_9223, r.tipo_doc_9223, r.statu_9223, r.proveedor_9223, r.contrato_9223,
         r.valor_9223, coalesce(s.descr_0005, '')
    from reg9223 r
    left join reg0005 s on s.compania_0005 = r.compania_9223 and s.secuencia_0005 = r.sec_ps_9223
   where r.compania_9223 = p_compania and r.estacion_9223 = p_estacion
   order by r.fecha_9223 desc, r.fecha_cre_9223 desc
   limit 10
$$;

-- LTopDetRecarga compania, estacion: the station's top-ups of today that the provider accepted, latest
-- first, each with its product's description and the phone topped up (LTR).
create or replace function ltopdetrecarga(p_compania varchar, p_estacion varchar)
returns table (descr_9221a varchar, telefono_9223 varchar, valor_9223 numeric)
language sql stable as $$
  select d.descr_9221a, coalesce(r.telefono_9223, r.contrato_9223), r.valor_9223
    from reg9223 r
    join reg9224a a on a.compania_9224a = r.compania_9223 and a.proveedor_9224a = r.proveedor_9223
    join reg9224p p on p.compania_9224p = a.compania_9224a and p.servicio_9224p = a.servicio_9224a and p.tipo_9224p = 'RT'
    join reg9221a d on d.compania_9221a = r.compania_9223 and d.proveedor_9221a = r.proveedor_9223
   where r.compania_9223 = p_compania and r.estacion_9223 = p_estacion and r.statu_9223 = 'X'
     and r.fecha_9223 >= date_trunc('day', getdate())
   order by r.fecha_9223 desc, r.fecha_cre_9223 desc
$$;

-- LTipoDoc_XG compania, grupo: the active document types of a group (LTD).
create or replace function ltipodoc_xg(p_compania varchar, p_grupo varchar) returns setof reg0013
language sql stable as $$
  select * from reg0013 where compania_0013 = p_compania and grupo_0013 = p_grupo and activo_0013 = 'A' order by tipo_doc_0013
$$;

-- ================================================================================================
-- Start: the LN token and draw (PagoServicio_LN.Busca_Token -> update_reg9500d, update_reg9229a/c)
-- ================================================================================================

-- U9500d compania, prov_servicio, fecha, fecha_vence, token, sorteo, precio: the provider's new token.
create or replace function u9500d(p_compania varchar, p_prov varchar, p_fecha timestamp, p_fecha_vence timestamp,
    p_token varchar, p_sorteo integer, p_precio numeric) returns integer
language plpgsql as $$
declare n integer;
begin
  update reg9500d set fecha_9500d = p_fecha, fecha_vence_9500d = p_fecha_vence, token_9500d = p_token,
                      sorteo_9500d = p_sorteo, precio_9500d = p_precio
   where compania_9500d = p_compania and prov_servicio_9500d = p_prov;
  get diagnostics n = row_count;
  return n;
end $$;

-- U9229a compania, proveedor, sorteo, fecha: the draw now on sale for the provider's event type.
create or replace function u9229a(p_compania varchar, p_proveedor varchar, p_sorteo integer, p_fecha timestamp) returns integer
language plpgsql as $$
declare n integer;
begin
  update reg9229a set sorteo_9229a = p_sorteo, fecha_9229a = p_fecha
   where compania_9229a = p_compania and proveedor_9229a = p_proveedor;
  get diagnostics n = row_count;
  return n;
end $$;

-- U9229c compania, proveedor, comenta_02 .. comenta_08: the draw's texts on the provider's receipt.
create or replace function u9229c(p_compania varchar, p_proveedor varchar, p_c02 varchar, p_c03 varchar, p_c04 varchar,
    p_c05 varchar, p_c06 varchar, p_c07 varchar, p_c08 varchar) returns integer
language plpgsql as $$
declare n integer;
begin
  update reg9229c set comenta_02_9229c = p_c02, comenta_03_9229c = p_c03, comenta_04_9229c = p_c04, comenta_05_9229c = p_c05,
                      comenta_06_9229c = p_c06, comenta_07_9229c = p_c07, comenta_08_9229c = p_c08
   where compania_9229c = p_compania and proveedor_9229c = p_proveedor;
  get diagnostics n = row_count;
  return n;
end $$;

-- ================================================================================================
-- Seed rows
-- ================================================================================================

insert into reg9224p (compania_9224p, servicio_9224p, descr_9224p, formato_9224p, longitud_9224p, tipo_9224p) values
  ('WELRATEC', 'RT', 'RECARGA TELEFONICA', 'N', 10, 'RT'),
  ('WELRATEC', 'PS', 'PAGO DE SERVICIO', 'N', 12, 'PS'),
  ('WELRATEC', 'BL', 'BILLETE DE LOTERIA', 'N', 1, 'BL');

-- The products. Command codes are the ones the provider classes know (E_Conf): 01 sale, 50 contract,
-- 77/78 MIDAS packages, 87/88 UTD packages, 00 success. Passwords are stored with their first and last
-- characters swapped (Lee_Proveedores_odb_pg swaps them back).
insert into reg9224a (compania_9224a, proveedor_9224a, descr_9224a, orden_9224a, secuencia_9224a, tipo_doc_9224a, usuario_9224a,
                      passwd_9224a, key_api_9224a, api_account_9224a, valor_min_9224a, valor_max_9224a, seg_x_intervalo_9224a,
                      cant_intento_9224a, ip_9224a, port_9224a, cmd_pedir_9224a, cmd_confirmar_9224a, cmd_anular_9224a,
                      cmd_balance_9224a, cmd_consultar_9224a, cmd_bcontrato_9224a, cmd_exitoso_9224a, cmd_paquetico_pedir_9224a,
                      cmd_paquetico_consulta_9224a, carrier_id_9224a, contrato_fijo_9224a, trabaja_en_9224a, cant_num_9224a,
                      ip_2_9224a, port_2_9224a, cargo_estacion_9224a, cargo_tipo_doc_9224a, tipo_comision_9224a,
                      prov_servicio_9224a, cant_dig_serial_9224a, url_1_9224a, url_2_9224a, url_3_9224a, url_4_9224a, statu_9224a,
                      servicio_9224a, comentario_9224a)
select 'WELRATEC', p.prov, p.descr, p.orden, p.sec, p.doc, 'welratec', '4claveW', p.clave, 'ACC' || p.orden, 10, 5000, 5, 3,
       '127.0.0.1', p.puerto, '01', '02', '03', '04', '05', '50', '00', p.pq_pedir, p.pq_consulta, p.carrier, '', 'A', 10,
       '127.0.0.1', p.puerto, '', '', '', p.servicio_prov, 20, 'http://127.0.0.1:' || p.puerto, '', '', '', 'A', p.servicio, p.coment
  from (values ('CLARO', 'CLARO RECARGA', 11, 'SR', 'RT', 'claro', 8091, '77', '78', '1', 'MIDAS', 'RT', 'Recarga Claro'),
               ('AGUA', 'AGUA POTABLE', 12, 'SS', 'PS', 'agua', 8091, '', '', '', 'MIDAS', 'PS', 'Factura de agua'),
               ('ALTICE', 'ALTICE RECARGA', 13, 'SR', 'RT', 'ALT', 8093, '87', '88', '3', 'UTD', 'RT', 'Recarga y paqueticos Altice'),
               ('EDENORTE', 'EDENORTE ENERGIA', 14, 'SS', 'PS', 'EDN', 8093, '', '', '', 'UTD', 'PS', 'Factura de energia'),
               ('LOTNAC', 'BILLETE LOTERIA NACIONAL', 15, 'SS', 'PS', 'LOTNAC', 8092, '', '', '', 'LN', 'BL', 'Billete del domingo'))
       p(prov, descr, orden, sec, doc, clave, puerto, pq_pedir, pq_consulta, carrier, servicio_prov, servicio, coment);

-- the sequences of the sales and their document types (LTD group PS)
insert into reg0005 (compania_0005, secuencia_0005, descr_0005, tipo_0005, tipo_doc_0005, activo_0005, obligatorio_0005, numero_0005) values
  ('WELRATEC', 'SR', 'RECARGAS', 'A', 'RT', 'A', '', 0),
  ('WELRATEC', 'SS', 'PAGO DE SERVICIOS', 'A', 'PS', 'A', '', 0);
insert into reg9019 (compania_9019, estacion_9019, secuencia_9019, numero_9019, creado_por_9019, fecha_cre_9019)
select 'WELRATEC', e, s, 0, 'WELRATEC', timestamp '2024-01-01 00:00:00'
  from unnest(array['EST01', 'EST02']) e, unnest(array['SR', 'SS']) s;
-- a payment paid from a customer's balance (Data's sixth field) is charged to the station and to the
-- customer C001 under 17GN's sec_ps_local PL
insert into reg9019 (compania_9019, estacion_9019, secuencia_9019, numero_9019, creado_por_9019, fecha_cre_9019)
select 'WELRATEC', e, 'PL', 0, 'WELRATEC', timestamp '2024-01-01 00:00:00' from unnest(array['EST01', 'EST02']) e;
insert into reg9019a (compania_9019a, cliente_9019a, secuencia_9019a, numero_9019a) values ('WELRATEC', 'C001', 'PL', 0);
insert into reg0013 (compania_0013, tipo_doc_0013, descr_0013, modulo_0013, grupo_0013, activo_0013, d_o_c_0013) values
  ('WELRATEC', 'RT', 'RECARGA TELEFONICA', 'PS', 'PS', 'A', 'D'),
  ('WELRATEC', 'PS', 'PAGO DE SERVICIO', 'PS', 'PS', 'A', 'D'),
  ('WELRATEC', 'PX', 'PAGO DE SERVICIO ANULADO', 'PS', 'PS', '', 'C');

-- the stations' daily limits of top-ups (R) and bill payments (P)
update reg9005 set max_rt_9005 = 20000, max_ps_9005 = 50000 where compania_9005 = 'WELRATEC';

-- receipt texts (PSE) and top-up descriptions (LTR)
insert into reg9229c (compania_9229c, proveedor_9229c, statu_9229c, vendedor_9229c, comenta_01_9229c, comenta_02_9229c,
                      comenta_03_9229c, comenta_04_9229c, comenta_05_9229c, comenta_06_9229c, comenta_07_9229c, comenta_08_9229c) values
  ('WELRATEC', 'CLARO', 'A', 'CLARO DOMINICANA', 'Recarga sin comision', 'Saldo disponible al instante', '', '', '', '', '', ''),
  ('WELRATEC', 'LOTNAC', 'A', 'LOTERIA NACIONAL', 'Billete al portador', '', '', '', '', '', '', '');
insert into reg9221a (compania_9221a, descr_9221a, proveedor_9221a) values
  ('WELRATEC', 'RECARGA CLARO', 'CLARO'),
  ('WELRATEC', 'RECARGA ALTICE', 'ALTICE');

-- the audit service's run; it stamps reg9224z while it works
insert into reg9224z (compania_9224z, ult_fecha_9224z) values ('WELRATEC', getdate());
insert into reg_lock (compania_lock, contador_lock) values ('WELRATEC', 0);

-- LOTNAC's event type: the draw on sale configured locally. PS sells an LN ticket only when this draw is the
-- one in the LN token (PagoServicio_LN.Pago_Servicio), and the list holding it is read at the start before
-- the token is fetched (Chequea_Act), so the row starts with this week's draw: the coming Sunday's, closing
-- at 20:00, numbered 4000 plus the weeks since Sunday 2000-01-02. Each start's draw lookup
-- (Busca_Sorteo_LN -> U9229a) then writes the draw the provider gives, which the next start reads.
insert into reg9229a (compania_9229a, tipo_evento_9229a, descr_9229a, tipo_9229a, proveedor_9229a, url_9229a, user_9229a,
                      key_9229a, cantidad_min_9229a, cantidad_max_9229a, valor_min_9229a, valor_max_9229a, label_9229a,
                      formato_9229a, sorteo_9229a, fecha_9229a, evento_9229a)
select 'WELRATEC', 'BLN', 'BILLETE LOTERIA NACIONAL', 'BL', 'LOTNAC', 'http://127.0.0.1:8092', '', '', 1, 1, 100, 100,
       'Billete', 'N', 4000 + (d - date '2000-01-02') / 7, d + time '20:00', 'BLN'
  from (select current_date + (7 - extract(isodow from current_date)::integer) % 7 as d) s;
